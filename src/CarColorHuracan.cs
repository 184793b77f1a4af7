/*
 * Binds three scrollbars to the red, green and blue channels of a car body's color, stored under
 * the Huracan keys in PlayerPrefs. Values flow from PlayerPrefs to the scrollbars in OnEnable.
 * They flow from the scrollbars to the fields and the material every frame in Update. They flow
 * from the fields back to PlayerPrefs in OnDisable.
 */
using UnityEngine;

public class CarColorHuracan : MonoBehaviour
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
		float redColorHuracan;
		float greenColorHuracan;
		float blueColorHuracan;
		float redColorHuracanPrefs;
		float greenColorHuracanPrefs;
		float blueColorHuracanPrefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorHuracanPrefs = PlayerPrefs.GetFloat ("redColorHuracan", 0.068f);
				redColorHuracan = redColorHuracanPrefs;
				redUIScrollbar.value = redColorHuracanPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorHuracanPrefs = PlayerPrefs.GetFloat ("greenColorHuracan", 0.210f);
				greenColorHuracan = greenColorHuracanPrefs;
				greenUIScrollbar.value = greenColorHuracanPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorHuracanPrefs = PlayerPrefs.GetFloat ("blueColorHuracan", 0f);
				blueColorHuracan = blueColorHuracanPrefs;
				blueUIScrollbar.value = blueColorHuracanPrefs;

				// dev picks the target. sharedMaterial edits the material asset itself, so every
				// object using that material changes too. material first clones the material for
				// this renderer and then edits the clone.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorHuracanPrefs, greenColorHuracanPrefs, blueColorHuracanPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorHuracanPrefs, greenColorHuracanPrefs, blueColorHuracanPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				redColorHuracan = redUIScrollbar.value;
				greenColorHuracan = greenUIScrollbar.value;
				blueColorHuracan = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorHuracan, greenColorHuracan, blueColorHuracan);
				} else {	
						carBody.renderer.material.color = new Color (redColorHuracan, greenColorHuracan, blueColorHuracan);
				}
		}

		void OnDisable ()
		{
				// Saves the last values Update read, or the values loaded in OnEnable if no frame
				// ran after it.
				PlayerPrefs.SetFloat ("redColorHuracan", redColorHuracan);
				PlayerPrefs.SetFloat ("greenColorHuracan", greenColorHuracan);
				PlayerPrefs.SetFloat ("blueColorHuracan", blueColorHuracan);
		}
}
