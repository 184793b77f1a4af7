/*
 * Edits and persists the Veneno body tint. Three scrollbars feed the red, green and blue channels,
 * which are restored from PlayerPrefs when enabled, applied to the body's material every frame,
 * and saved back when disabled. The defaults 0.111, 0.106 and 0.098 are used only until the first
 * save.
 */
using UnityEngine;

public class CarColorVeneno : MonoBehaviour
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
		float redColorVeneno;
		float greenColorVeneno;
		float blueColorVeneno;
		float redColorVenenoPrefs;
		float greenColorVenenoPrefs;
		float blueColorVenenoPrefs;
		
		void OnEnable ()
		{
				// If the assigned GameObject has no UIScrollBar, GetComponent yields null and the
				// assignment on the following lines throws.
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorVenenoPrefs = PlayerPrefs.GetFloat ("redColorVeneno", 0.111f);
				redColorVeneno = redColorVenenoPrefs;
				redUIScrollbar.value = redColorVenenoPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorVenenoPrefs = PlayerPrefs.GetFloat ("greenColorVeneno", 0.106f);
				greenColorVeneno = greenColorVenenoPrefs;
				// Moving the scrollbar before Update runs keeps the loaded value, because Update
				// overwrites the field with whatever the scrollbar holds.
				greenUIScrollbar.value = greenColorVenenoPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorVenenoPrefs = PlayerPrefs.GetFloat ("blueColorVeneno", 0.098f);
				blueColorVeneno = blueColorVenenoPrefs;
				blueUIScrollbar.value = blueColorVenenoPrefs;

				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorVenenoPrefs, greenColorVenenoPrefs, blueColorVenenoPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorVenenoPrefs, greenColorVenenoPrefs, blueColorVenenoPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// The scrollbars, not the fields, are the source each frame, so a value written to
				// a field elsewhere would be lost here.
				redColorVeneno = redUIScrollbar.value;
				greenColorVeneno = greenUIScrollbar.value;
				blueColorVeneno = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorVeneno, greenColorVeneno, blueColorVeneno);
				} else {	
						carBody.renderer.material.color = new Color (redColorVeneno, greenColorVeneno, blueColorVeneno);
				}
		}

		void OnDisable ()
		{
				// Writes the three channels under the same keys OnEnable reads, so the next enable
				// shows this color.
				PlayerPrefs.SetFloat ("redColorVeneno", redColorVeneno);
				PlayerPrefs.SetFloat ("greenColorVeneno", greenColorVeneno);
				PlayerPrefs.SetFloat ("blueColorVeneno", blueColorVeneno);
		}
}
