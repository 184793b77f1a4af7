/*
 * Reads red, green and blue from PlayerPrefs in Start and writes them as the body object's
 * material colour.
 */
using UnityEngine;

public class CarColorVenenoGame : MonoBehaviour {
	
	public GameObject VenenoBody;
	
	private float redColorVenenoPrefs;
	private float greenColorVenenoPrefs;
	private float blueColorVenenoPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// The defaults stand in only for keys that were never saved. The values are in the 0 to 1
		// range.
		redColorVenenoPrefs = PlayerPrefs.GetFloat("redColorVeneno", 0.111f);
		greenColorVenenoPrefs = PlayerPrefs.GetFloat("greenColorVeneno", 0.106f);
		blueColorVenenoPrefs = PlayerPrefs.GetFloat("blueColorVeneno", 0.098f);
		
		// Alpha is 1 from this constructor.
		VenenoBody.renderer.material.color = new Color(redColorVenenoPrefs, greenColorVenenoPrefs, blueColorVenenoPrefs);
	}
}
