/*
 * Keeps the Veyron body color in sync with three channel scrollbars and with the PlayerPrefs keys
 * "redColorVeyron", "greenColorVeyron" and "blueColorVeyron". The order of events matters:
 * OnEnable must fill the scrollbars before Update starts reading them, and OnDisable saves
 * whatever Update last read.
 */
using UnityEngine;

public class CarColorVeyron : MonoBehaviour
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
		float redColorVeyron;
		float greenColorVeyron;
		float blueColorVeyron;
		float redColorVeyronPrefs;
		float greenColorVeyronPrefs;
		float blueColorVeyronPrefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorVeyronPrefs = PlayerPrefs.GetFloat ("redColorVeyron", 0.406f);
				// Copies the loaded value into the live field so that a disable before any frame
				// still saves it rather than 0.
				redColorVeyron = redColorVeyronPrefs;
				redUIScrollbar.value = redColorVeyronPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorVeyronPrefs = PlayerPrefs.GetFloat ("greenColorVeyron", 0.490f);
				greenColorVeyron = greenColorVeyronPrefs;
				greenUIScrollbar.value = greenColorVeyronPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorVeyronPrefs = PlayerPrefs.GetFloat ("blueColorVeyron", 0.6f);
				blueColorVeyron = blueColorVeyronPrefs;
				blueUIScrollbar.value = blueColorVeyronPrefs;

				// Example: with no saved keys, the body is painted Color(0.406, 0.490, 0.6) with
				// alpha 1, on the shared material if dev is set and on the renderer's own copy
				// otherwise.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorVeyronPrefs, greenColorVeyronPrefs, blueColorVeyronPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorVeyronPrefs, greenColorVeyronPrefs, blueColorVeyronPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				redColorVeyron = redUIScrollbar.value;
				greenColorVeyron = greenUIScrollbar.value;
				blueColorVeyron = blueUIScrollbar.value;
				
				// Repainting happens every frame whether or not a slider changed.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorVeyron, greenColorVeyron, blueColorVeyron);
				} else {	
						carBody.renderer.material.color = new Color (redColorVeyron, greenColorVeyron, blueColorVeyron);
				}
		}

		void OnDisable ()
		{
				// The channels persist only if OnDisable runs, so a color changed in a session
				// that never disables this component is not stored here.
				PlayerPrefs.SetFloat ("redColorVeyron", redColorVeyron);
				PlayerPrefs.SetFloat ("greenColorVeyron", greenColorVeyron);
				PlayerPrefs.SetFloat ("blueColorVeyron", blueColorVeyron);
		}
}
