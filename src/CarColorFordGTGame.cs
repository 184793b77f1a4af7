/*
 * Applies the saved FordGT channels to FordGTBody once in Start through renderer.material, so only
 * this renderer's own copy of the material is tinted.
 */
using UnityEngine;

public class CarColorFordGTGame : MonoBehaviour
{
		public GameObject FordGTBody;
		float redColorFordGTPrefs;
		float greenColorFordGTPrefs;
		float blueColorFordGTPrefs;
		
		void Start ()
		{				
				redColorFordGTPrefs = PlayerPrefs.GetFloat ("redColorFordGT", 0f);
				greenColorFordGTPrefs = PlayerPrefs.GetFloat ("greenColorFordGT", 0.051f);		
				blueColorFordGTPrefs = PlayerPrefs.GetFloat ("blueColorFordGT", 0.170f);
				
				FordGTBody.renderer.material.color = new Color (redColorFordGTPrefs, greenColorFordGTPrefs, blueColorFordGTPrefs);
		}
}
