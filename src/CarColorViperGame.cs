/*
 * Reads three saved colour components from PlayerPrefs in Start and paints the body object's
 * material with them.
 */
using UnityEngine;

public class CarColorViperGame: MonoBehaviour {
	
	public GameObject ViperBody;
	private float redColorViperPrefs;
	private float greenColorViperPrefs;
	private float blueColorViperPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// The defaults apply only while a key is missing. The components are in the 0 to 1 range.
		redColorViperPrefs = PlayerPrefs.GetFloat("redColorViper", 0.120f);
	    greenColorViperPrefs = PlayerPrefs.GetFloat("greenColorViper", 0.140f);
		blueColorViperPrefs = PlayerPrefs.GetFloat("blueColorViper", 0.150f);
		
		
		// This constructor sets alpha to 1.
		ViperBody.renderer.material.color = new Color(redColorViperPrefs, greenColorViperPrefs, blueColorViperPrefs);
	}
}
