/*
 * Paints EnzoBody once in Start from the saved "redColorEnzo", "greenColorEnzo" and
 * "blueColorEnzo" floats, using 0.8, 0 and 0 for any key that is missing.
 */
using UnityEngine;

public class CarColorEnzoGame : MonoBehaviour
{
		public GameObject EnzoBody;
		float redColorEnzoPrefs;
		float greenColorEnzoPrefs;
		float blueColorEnzoPrefs;
		
		void Start ()
		{				
				redColorEnzoPrefs = PlayerPrefs.GetFloat ("redColorEnzo", 0.8f);
				greenColorEnzoPrefs = PlayerPrefs.GetFloat ("greenColorEnzo", 0f);		
				blueColorEnzoPrefs = PlayerPrefs.GetFloat ("blueColorEnzo", 0f);
				
				EnzoBody.renderer.material.color = new Color (redColorEnzoPrefs, greenColorEnzoPrefs, blueColorEnzoPrefs);
		}
}
