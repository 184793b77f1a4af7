/*
 * Stores a LaFerrari paint color as three PlayerPrefs floats and edits it live through three
 * UIScrollBar sliders. Each enable restores the saved channels onto the sliders and the body, with
 * defaults of 1, 0 and 0. Each frame repaints the body from the sliders. Each disable writes the
 * channels back.
 */
using UnityEngine;

public class CarColorLaFerrari : MonoBehaviour
{
		public GameObject containerColors;
		public GameObject redUIScrollbarGo;
		private UIScrollBar redUIScrollbar;

		public GameObject greenUIScrollbarGo;
		private UIScrollBar greenUIScrollbar;

		public GameObject blueUIScrollbarGo;
		private UIScrollBar blueUIScrollbar;

		public GameObject carBody;
		public bool dev;
		float redColorLaFerrari;
		float greenColorLaFerrari;
		float blueColorLaFerrari;
		/// <summary>
		/// The Prefs fields hold the values read in OnEnable and are not read after it. The
		/// unsuffixed fields carry the current channels from Update to OnDisable.
		/// </summary>
		float redColorLaFerrariPrefs;
		float greenColorLaFerrariPrefs;
		float blueColorLaFerrariPrefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorLaFerrariPrefs = PlayerPrefs.GetFloat ("redColorLaFerrari", 1f);
				redColorLaFerrari = redColorLaFerrariPrefs;
				redUIScrollbar.value = redColorLaFerrariPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorLaFerrariPrefs = PlayerPrefs.GetFloat ("greenColorLaFerrari", 0f);
				greenColorLaFerrari = greenColorLaFerrariPrefs;
				greenUIScrollbar.value = greenColorLaFerrariPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorLaFerrariPrefs = PlayerPrefs.GetFloat ("blueColorLaFerrari", 0f);
				blueColorLaFerrari = blueColorLaFerrariPrefs;
				blueUIScrollbar.value = blueColorLaFerrariPrefs;

				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorLaFerrariPrefs, greenColorLaFerrariPrefs, blueColorLaFerrariPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorLaFerrariPrefs, greenColorLaFerrariPrefs, blueColorLaFerrariPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// The sliders are polled rather than listened to, so any change to a slider value
				// reaches the body by the next Update.
				redColorLaFerrari = redUIScrollbar.value;
				greenColorLaFerrari = greenUIScrollbar.value;
				blueColorLaFerrari = blueUIScrollbar.value;
				
				// Example: on the first enable with no saved keys, the sliders read 1, 0 and 0,
				// and the body gets Color(1, 0, 0) with alpha 1.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorLaFerrari, greenColorLaFerrari, blueColorLaFerrari);
				} else {	
						carBody.renderer.material.color = new Color (redColorLaFerrari, greenColorLaFerrari, blueColorLaFerrari);
				}
		}

		void OnDisable ()
		{
				PlayerPrefs.SetFloat ("redColorLaFerrari", redColorLaFerrari);
				PlayerPrefs.SetFloat ("greenColorLaFerrari", greenColorLaFerrari);
				PlayerPrefs.SetFloat ("blueColorLaFerrari", blueColorLaFerrari);
		}
}
