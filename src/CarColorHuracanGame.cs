/*
 * Paints the body object once in Start with a red, green and blue colour read from PlayerPrefs.
 */
using UnityEngine;

public class CarColorHuracanGame : MonoBehaviour {
	
	public GameObject HuracanBody;
	private float redColorHuracanPrefs;
	private float greenColorHuracanPrefs;
	private float blueColorHuracanPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// Each default applies only while its key is missing, so a player who saved nothing sees
		// these values.
		redColorHuracanPrefs = PlayerPrefs.GetFloat("redColorHuracan", 0.068f);
		greenColorHuracanPrefs = PlayerPrefs.GetFloat("greenColorHuracan", 0.210f);
		blueColorHuracanPrefs = PlayerPrefs.GetFloat("blueColorHuracan", 0f);
		
		// Color(r, g, b) sets alpha to 1, so the saved colour is always opaque.
		HuracanBody.renderer.material.color = new Color(redColorHuracanPrefs, greenColorHuracanPrefs, blueColorHuracanPrefs);
	}
}
