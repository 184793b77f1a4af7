/*
 * Every 0.3 s, updates the progress bar with how much of the CarShowroom scene has streamed. Once
 * the scene can be loaded, it hides the bar and loads the scene.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	public GameObject progressBarGo;
	UIProgressBar progressBar;

	void Awake()
	{
		progressBar = progressBarGo.GetComponent<UIProgressBar>();
		progressBar.alpha = 1;
	}

	// Use this for initialization
	void Start () 
	{
		InvokeRepeating("LoadLevelWhenReady", 0, 0.3f);
	}
	
	void StreamProgress()
	{
		//store our progress in the Property Bar
		if(Application.CanStreamedLevelBeLoaded("CarShowroom"))
		{
			progressBar.alpha = 0;
		}
		else
		{
			progressBar.value = Application.GetStreamProgressForLevel("CarShowroom");
		}		
	}
	
	void LoadLevelWhenReady()
	{
	    StreamProgress();

		if(Application.CanStreamedLevelBeLoaded("CarShowroom"))
		{
			Application.LoadLevel("CarShowroom");
		}	
		
	}
}
