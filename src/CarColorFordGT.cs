/*
 * Restores the saved FordGT tint into three channel scrollbars when enabled, repaints the body
 * from them each frame and saves the channels when disabled. The defaults 0, 0.051 and 0.170 apply
 * only when a key is absent, and they must match CarColorFordGTGame.
 */
using UnityEngine;

public class CarColorFordGT : MonoBehaviour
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
		float redColorFordGT;
		float greenColorFordGT;
		float blueColorFordGT;
		float redColorFordGTPrefs;
		float greenColorFordGTPrefs;
		float blueColorFordGTPrefs;
		
		void OnEnable ()
		{
				// The scrollbar GameObject must carry a UIScrollBar; otherwise GetComponent yields
				// null and the next line throws.
				redUIScrollbar = redUIScrollbarGo.GetComponent<UIScrollBar> ();			
				redColorFordGTPrefs = PlayerPrefs.GetFloat ("redColorFordGT", 0f);
				redColorFordGT = redColorFordGTPrefs;
				// The scrollbar must be set here, before the first Update, because Update reads
				// the channel back from the scrollbar and would otherwise replace the loaded value
				// with whatever the scrollbar held.
				redUIScrollbar.value = redColorFordGTPrefs;

				greenUIScrollbar = greenUIScrollbarGo.GetComponent<UIScrollBar> ();			
				greenColorFordGTPrefs = PlayerPrefs.GetFloat ("greenColorFordGT", 0.051f);
				greenColorFordGT = greenColorFordGTPrefs;
				greenUIScrollbar.value = greenColorFordGTPrefs;

				blueUIScrollbar = blueUIScrollbarGo.GetComponent<UIScrollBar> ();			
				blueColorFordGTPrefs = PlayerPrefs.GetFloat ("blueColorFordGT", 0.170f);
				blueColorFordGT = blueColorFordGTPrefs;
				blueUIScrollbar.value = blueColorFordGTPrefs;

				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorFordGTPrefs, greenColorFordGTPrefs, blueColorFordGTPrefs);
				} else {
						carBody.renderer.material.color = new Color (redColorFordGTPrefs, greenColorFordGTPrefs, blueColorFordGTPrefs);
				}
		}
		
		// Update is called once per frame
		void Update ()
		{
				// Example: with the scrollbars at 0, 0.051 and 0.170, the body gets new Color(0,
				// 0.051, 0.170), and the three-argument constructor sets alpha to 1.
				redColorFordGT = redUIScrollbar.value;
				greenColorFordGT = greenUIScrollbar.value;
				blueColorFordGT = blueUIScrollbar.value;
				
				if (dev) {
						carBody.renderer.sharedMaterial.color = new Color (redColorFordGT, greenColorFordGT, blueColorFordGT);
				} else {	
						carBody.renderer.material.color = new Color (redColorFordGT, greenColorFordGT, blueColorFordGT);
				}
		}

		void OnDisable ()
		{
				PlayerPrefs.SetFloat ("redColorFordGT", redColorFordGT);
				PlayerPrefs.SetFloat ("greenColorFordGT", greenColorFordGT);
				PlayerPrefs.SetFloat ("blueColorFordGT", blueColorFordGT);
		}
}
