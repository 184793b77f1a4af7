/*
 * Ties three scrollbars to the Viper body color and persists it in PlayerPrefs. The saved or
 * default channels (0.120, 0.140, 0.150) are pushed into the scrollbars and onto the body when
 * enabled. The body is then repainted from the scrollbars each frame, and the channels are saved
 * when disabled.
 */
using UnityEngine;

public class CarColorViper : MonoBehaviour
{
		public GameObject containerColors;
		public GameObject redUIScrollbarGo;
		private UIScrollBar redUIScrollbar;

		public GameObject greenUIScrollbarGo;
		private UIScrollBar greenUIScrollbar;

		public GameObject blueUIScrollbarGo;
		private UIScrollBar blueUIScrollbar;

		public GameObject carBody;
		/// <summary>
		/// dev switches every write in this class between sharedMaterial, which all users of the
		/// asset share, and material, which is this renderer's copy.
		/// </summary>
		public bool dev;
		float redColorViper;
		float greenColorViper;
		float blueColorViper;
		float redColorViperPrefs;
		float greenColorViperPrefs;
		float blueColorViperPrefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				// PlayerPrefs falls back to 0.120 only when the key is missing, so a value the
				// player saved, including 0, is kept.
				redColorViperPrefs = PlayerPrefs.GetFloat ("redColorViper", 0.120f);
				redColorViper = redColorViperPrefs;
				redUIScrollbar.value = redColorViperPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorViperPrefs = PlayerPrefs.GetFloat ("greenColorViper", 0.140f);
				greenColorViper = greenColorViperPrefs;
				greenUIScrollbar.value = greenColorViperPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorViperPrefs = PlayerPrefs.GetFloat ("blueColorViper", 0.150f);
				blueColorViper = blueColorViperPrefs;
				blueUIScrollbar.value = blueColorViperPrefs;

				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorViperPrefs, greenColorViperPrefs, blueColorViperPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorViperPrefs, greenColorViperPrefs, blueColorViperPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// These fields carry the color from the scrollbars to OnDisable, and Update is the
				// only place that changes them after OnEnable.
				redColorViper = redUIScrollbar.value;
				greenColorViper = greenUIScrollbar.value;
				blueColorViper = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorViper, greenColorViper, blueColorViper);
				} else {	
						carBody.renderer.material.color = new Color (redColorViper, greenColorViper, blueColorViper);
				}
		}

		void OnDisable ()
		{
				// The saved keys match those read in OnEnable, so disabling and re-enabling the
				// component restores the same color.
				PlayerPrefs.SetFloat ("redColorViper", redColorViper);
				PlayerPrefs.SetFloat ("greenColorViper", greenColorViper);
				PlayerPrefs.SetFloat ("blueColorViper", blueColorViper);
		}
}
