/*
 * Applies a colour saved in PlayerPrefs to the body object's material, read once in Start.
 */
using UnityEngine;

public class CarColorVeyronGame : MonoBehaviour {
	
	public GameObject VeyronBody;
	
	private float redColorVeyronPrefs;
	private float greenColorVeyronPrefs;
	private float blueColorVeyronPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// A missing key falls back to its default, which gives the starting colour.
		redColorVeyronPrefs = PlayerPrefs.GetFloat("redColorVeyron", 0.406f);
	    greenColorVeyronPrefs = PlayerPrefs.GetFloat("greenColorVeyron", 0.490f);
		blueColorVeyronPrefs = PlayerPrefs.GetFloat("blueColorVeyron", 0.6f);
		
		
		// Color(r, g, b) leaves the colour fully opaque.
		VeyronBody.renderer.material.color = new Color(redColorVeyronPrefs, greenColorVeyronPrefs, blueColorVeyronPrefs);
	}
}
