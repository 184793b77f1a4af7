/*
 * Paints the body object once in Start with red, green and blue values saved in PlayerPrefs.
 */
using UnityEngine;

public class CarColorLaFerrariGame : MonoBehaviour {
	
	public GameObject LaFerrariBody;
	private float redColorLaFerrariPrefs;
	private float greenColorLaFerrariPrefs;
	private float blueColorLaFerrariPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// Each default is used only while its key is missing. The components are in the 0 to 1
		// range that Color expects.
		redColorLaFerrariPrefs = PlayerPrefs.GetFloat("redColorLaFerrari", 1f);
		greenColorLaFerrariPrefs = PlayerPrefs.GetFloat("greenColorLaFerrari", 0f);
		blueColorLaFerrariPrefs = PlayerPrefs.GetFloat("blueColorLaFerrari", 0f);
		
		// Color(r, g, b) sets alpha to 1.
		LaFerrariBody.renderer.material.color = new Color(redColorLaFerrariPrefs, greenColorLaFerrariPrefs, blueColorLaFerrariPrefs);
	}
}
