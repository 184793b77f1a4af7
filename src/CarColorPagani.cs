/*
 * Keeps the Pagani body color in three PlayerPrefs floats and edits it through three scrollbars.
 * OnEnable loads the floats into the fields and scrollbars and paints the body once. Update
 * repaints the body from the scrollbars every frame. OnDisable stores the fields.
 */
using UnityEngine;

public class CarColorPagani : MonoBehaviour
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
		float redColorPagani;
		float greenColorPagani;
		float blueColorPagani;
		float redColorPaganiPrefs;
		float greenColorPaganiPrefs;
		float blueColorPaganiPrefs;
		
		void OnEnable ()
		{
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				// GetFloat returns the given default only when the key does not exist. A stored 0
				// comes back as 0 and is not replaced by the default.
				redColorPaganiPrefs = PlayerPrefs.GetFloat ("redColorPagani", 0f);
				redColorPagani = redColorPaganiPrefs;
				redUIScrollbar.value = redColorPaganiPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorPaganiPrefs = PlayerPrefs.GetFloat ("greenColorPagani", 0.065f);
				greenColorPagani = greenColorPaganiPrefs;
				greenUIScrollbar.value = greenColorPaganiPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorPaganiPrefs = PlayerPrefs.GetFloat ("blueColorPagani", 0.179f);
				blueColorPagani = blueColorPaganiPrefs;
				blueUIScrollbar.value = blueColorPaganiPrefs;

				// Without dev, renderer.material gives this renderer its own instance, made on
				// first access, so other objects that share the asset keep their color.
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorPaganiPrefs, greenColorPaganiPrefs, blueColorPaganiPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorPaganiPrefs, greenColorPaganiPrefs, blueColorPaganiPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				redColorPagani = redUIScrollbar.value;
				greenColorPagani = greenUIScrollbar.value;
				blueColorPagani = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorPagani, greenColorPagani, blueColorPagani);
				} else {	
						carBody.renderer.material.color = new Color (redColorPagani, greenColorPagani, blueColorPagani);
				}
		}

		void OnDisable ()
		{
				PlayerPrefs.SetFloat ("redColorPagani", redColorPagani);
				PlayerPrefs.SetFloat ("greenColorPagani", greenColorPagani);
				PlayerPrefs.SetFloat ("blueColorPagani", blueColorPagani);
		}
}
