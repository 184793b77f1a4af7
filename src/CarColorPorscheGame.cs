/*
 * Reads a saved red, green and blue colour from PlayerPrefs in Start and paints the body object's
 * material with it.
 */
using UnityEngine;

public class CarColorPorscheGame : MonoBehaviour {
	
	public GameObject PorscheBody;
	private float redColorPorschePrefs;
	private float greenColorPorschePrefs;
	private float blueColorPorschePrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// The defaults are used only while a key is missing. The components are in the 0 to 1
		// range.
		redColorPorschePrefs = PlayerPrefs.GetFloat("redColorPorsche", 0.419f);
		greenColorPorschePrefs = PlayerPrefs.GetFloat("greenColorPorsche", 0.389f);
		blueColorPorschePrefs = PlayerPrefs.GetFloat("blueColorPorsche", 0.364f);
		
		// Color(r, g, b) sets alpha to 1.
		PorscheBody.renderer.material.color = new Color(redColorPorschePrefs, greenColorPorschePrefs, blueColorPorschePrefs);
	}
}
