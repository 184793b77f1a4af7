/*
 * Lets the player tint a car body with three scrollbars, one per color channel, and keeps the
 * choice in PlayerPrefs under "redColorEnzo", "greenColorEnzo" and "blueColorEnzo". OnEnable loads
 * the saved channels, moves the scrollbars to them and paints the body. Update copies the
 * scrollbar values into the channel fields and repaints every frame. OnDisable writes those fields
 * back. CarColorEnzoGame reads the same keys with the same defaults, so a change to either set
 * must be made in both.
 */
using UnityEngine;

public class CarColorEnzo : MonoBehaviour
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
		/// When true, writes go to sharedMaterial, which changes the material every renderer using
		/// it shares. When false, they go to material, which is this renderer's own copy.
		/// </summary>
		public bool dev;
		float redColorEnzo;
		float greenColorEnzo;
		float blueColorEnzo;
		float redColorEnzoPrefs;
		float greenColorEnzoPrefs;
		float blueColorEnzoPrefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorEnzoPrefs = PlayerPrefs.GetFloat ("redColorEnzo", 0.8f);
				// Seeds the live field so that OnDisable saves the loaded value even if it runs
				// before any Update.
				redColorEnzo = redColorEnzoPrefs;
				redUIScrollbar.value = redColorEnzoPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorEnzoPrefs = PlayerPrefs.GetFloat ("greenColorEnzo", 0f);
				greenColorEnzo = greenColorEnzoPrefs;
				greenUIScrollbar.value = greenColorEnzoPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorEnzoPrefs = PlayerPrefs.GetFloat ("blueColorEnzo", 0f);
				blueColorEnzo = blueColorEnzoPrefs;
				blueUIScrollbar.value = blueColorEnzoPrefs;

				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorEnzoPrefs, greenColorEnzoPrefs, blueColorEnzoPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorEnzoPrefs, greenColorEnzoPrefs, blueColorEnzoPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				redColorEnzo = redUIScrollbar.value;
				greenColorEnzo = greenUIScrollbar.value;
				blueColorEnzo = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorEnzo, greenColorEnzo, blueColorEnzo);
				} else {	
						carBody.renderer.material.color = new Color (redColorEnzo, greenColorEnzo, blueColorEnzo);
				}
		}

		void OnDisable ()
		{
				PlayerPrefs.SetFloat ("redColorEnzo", redColorEnzo);
				PlayerPrefs.SetFloat ("greenColorEnzo", greenColorEnzo);
				PlayerPrefs.SetFloat ("blueColorEnzo", blueColorEnzo);
		}
}
