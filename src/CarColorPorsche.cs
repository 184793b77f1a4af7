/*
 * Drives the Porsche body color from three channel scrollbars and persists it in PlayerPrefs.
 * Defaults of 0.419, 0.389 and 0.364 seed the scrollbars the first time. After that, the scrollbar
 * values are the single source that Update paints from and OnDisable saves.
 */
using UnityEngine;

public class CarColorPorsche : MonoBehaviour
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
		float redColorPorsche;
		float greenColorPorsche;
		float blueColorPorsche;
		float redColorPorschePrefs;
		float greenColorPorschePrefs;
		float blueColorPorschePrefs;
		
		void OnEnable ()
		{
				// The same four steps repeat for each channel: fetch the slider, load the saved
				// value with its default, copy it to the live field, and move the slider to it.
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorPorschePrefs = PlayerPrefs.GetFloat ("redColorPorsche", 0.419f);
				redColorPorsche = redColorPorschePrefs;
				redUIScrollbar.value = redColorPorschePrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorPorschePrefs = PlayerPrefs.GetFloat ("greenColorPorsche", 0.389f);
				greenColorPorsche = greenColorPorschePrefs;
				greenUIScrollbar.value = greenColorPorschePrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorPorschePrefs = PlayerPrefs.GetFloat ("blueColorPorsche", 0.364f);
				blueColorPorsche = blueColorPorschePrefs;
				blueUIScrollbar.value = blueColorPorschePrefs;

				// This painting step makes the body match the loaded color at once, instead of
				// waiting for the first Update.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorPorschePrefs, greenColorPorschePrefs, blueColorPorschePrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorPorschePrefs, greenColorPorschePrefs, blueColorPorschePrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// The body is recolored every frame, even when no slider moved, and these three
				// fields become what OnDisable saves.
				redColorPorsche = redUIScrollbar.value;
				greenColorPorsche = greenUIScrollbar.value;
				blueColorPorsche = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorPorsche, greenColorPorsche, blueColorPorsche);
				} else {	
						carBody.renderer.material.color = new Color (redColorPorsche, greenColorPorsche, blueColorPorsche);
				}
		}

		void OnDisable ()
		{
				PlayerPrefs.SetFloat ("redColorPorsche", redColorPorsche);
				PlayerPrefs.SetFloat ("greenColorPorsche", greenColorPorsche);
				PlayerPrefs.SetFloat ("blueColorPorsche", blueColorPorsche);
		}
}
