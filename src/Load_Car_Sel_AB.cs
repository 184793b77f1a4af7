/*
 * Brings the car selection content in from an asset bundle, then disables its own audio listener
 * and game object. The first run waits for the cache and downloads or loads the cached bundle
 * while it drives the progress bar. It then instantiates the bundle's main asset and keeps the
 * bundle in static fields. Later runs reuse the static bundle and instantiate a named asset
 * instead. On a download error the coroutine logs and stops, and this object stays active.
 */
using UnityEngine;
using System.Collections;

public class Load_Car_Sel_AB : MonoBehaviour
{
	public GameObject progressBarGo;
	private UIProgressBar progressBar;
	
	// Zip-package to download
	static public AssetBundle bundle_Car_Sel_AB = null;
	
	// Cached wwww download
	private WWW www;

	//version of the asset bundle
	private int version = 1;

	// Downloaded state
	static public bool bundle_Car_Sel_AB_Downloaded = false;

	private IEnumerator DownloadAndCache()
	{
		if (bundle_Car_Sel_AB_Downloaded)
		{
			Instantiate(bundle_Car_Sel_AB.Load("SRP2_Car_Sel_AB"), new Vector3(0, 0, 0), Quaternion.identity);
			
			AudioListener audioListener = gameObject.GetComponent<AudioListener>();
			audioListener.enabled = false;

			gameObject.SetActive(false);			
		}
		else
		{
			
			while (!Caching.ready)
				yield return null;
			
		// The version number selects the cache entry, so changing it forces a fresh download.
		using(www = WWW.LoadFromCacheOrDownload ("https://downloads.example/SpeedRallyPro2/development/AB01_SRP2_Car_Sel_AB.unity3d", version))  
		{
		progressBar.alpha = 1;
		 while (!www.isDone)
		 {
		 	progressBar.value = www.progress;
		 	yield return null;
		 }
			yield return www;

			if (!string.IsNullOrEmpty(www.error))
			
			{
				Debug.Log(www.error);
				yield return false;
				yield break;
			}
			
			bundle_Car_Sel_AB = www.assetBundle;
			bundle_Car_Sel_AB.LoadAll();
			Instantiate(bundle_Car_Sel_AB.mainAsset, new Vector3(0, 0, 0), Quaternion.identity);
			
			bundle_Car_Sel_AB_Downloaded = true;
			
			AudioListener audioListener = gameObject.GetComponent<AudioListener>();
			audioListener.enabled = false;
			yield return null;

			gameObject.SetActive(false);
			
		}
		}
	}
	
	    void Start () {
progressBar = progressBarGo.GetComponent<UIProgressBar>();
	        StartCoroutine(DownloadAndCache());
	}

	}
