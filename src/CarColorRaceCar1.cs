/*
 * Lets the player set the RaceCar1 body color with three channel scrollbars and remembers it
 * between sessions through PlayerPrefs. Loading happens in OnEnable, live repainting in Update,
 * and saving in OnDisable. Toggling the component off and on therefore saves the color and reloads
 * it.
 */
using UnityEngine;

public class CarColorRaceCar1 : MonoBehaviour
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
		float redColorRaceCar1;
		float greenColorRaceCar1;
		float blueColorRaceCar1;
		float redColorRaceCar1Prefs;
		float greenColorRaceCar1Prefs;
		float blueColorRaceCar1Prefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				// Each key literal here must match the one in OnDisable exactly; otherwise the
				// color is saved under one key and loaded from another, and the default returns on
				// every enable.
				redColorRaceCar1Prefs = PlayerPrefs.GetFloat ("redColorRaceCar1", 0.222f);
				redColorRaceCar1 = redColorRaceCar1Prefs;
				redUIScrollbar.value = redColorRaceCar1Prefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorRaceCar1Prefs = PlayerPrefs.GetFloat ("greenColorRaceCar1", 0.2f);
				greenColorRaceCar1 = greenColorRaceCar1Prefs;
				greenUIScrollbar.value = greenColorRaceCar1Prefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorRaceCar1Prefs = PlayerPrefs.GetFloat ("blueColorRaceCar1", 0.167f);
				blueColorRaceCar1 = blueColorRaceCar1Prefs;
				blueUIScrollbar.value = blueColorRaceCar1Prefs;

				// Example: with no saved keys, the body gets Color(0.222, 0.2, 0.167) with alpha
				// 1.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorRaceCar1Prefs, greenColorRaceCar1Prefs, blueColorRaceCar1Prefs);
				} else {
						carBody.renderer.material.color = new Color (redColorRaceCar1Prefs, greenColorRaceCar1Prefs, blueColorRaceCar1Prefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				redColorRaceCar1 = redUIScrollbar.value;
				greenColorRaceCar1 = greenUIScrollbar.value;
				blueColorRaceCar1 = blueUIScrollbar.value;
				
				// dev chooses whether the tint lands on the shared material asset or on this
				// renderer's private copy.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorRaceCar1, greenColorRaceCar1, blueColorRaceCar1);
				} else {	
						carBody.renderer.material.color = new Color (redColorRaceCar1, greenColorRaceCar1, blueColorRaceCar1);
				}
		}

		void OnDisable ()
		{
				// Values are written as the scrollbars left them, with no clamping in this code.
				PlayerPrefs.SetFloat ("redColorRaceCar1", redColorRaceCar1);
				PlayerPrefs.SetFloat ("greenColorRaceCar1", greenColorRaceCar1);
				PlayerPrefs.SetFloat ("blueColorRaceCar1", blueColorRaceCar1);
		}
}
