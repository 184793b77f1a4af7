/*
 * Paints the body object in Start with a colour built from three PlayerPrefs floats.
 */
using UnityEngine;

public class CarColorRaceCar1Game : MonoBehaviour {
	
	public GameObject RaceCar1Body;
	private float redColorRaceCar1Prefs;
	private float greenColorRaceCar1Prefs;
	private float blueColorRaceCar1Prefs;
		
	// Use this for initialization
	private void Start ()
	{
		// Each default applies only while its key is absent, so an unsaved car shows this colour.
		redColorRaceCar1Prefs = PlayerPrefs.GetFloat("redColorRaceCar1", 0.222f);
		greenColorRaceCar1Prefs = PlayerPrefs.GetFloat("greenColorRaceCar1", 0.2f);
		blueColorRaceCar1Prefs = PlayerPrefs.GetFloat("blueColorRaceCar1", 0.167f);
		
		// This constructor fixes alpha at 1.
		RaceCar1Body.renderer.material.color = new Color(redColorRaceCar1Prefs, greenColorRaceCar1Prefs, blueColorRaceCar1Prefs);
	}
}
