using UnityEngine;

public class CarColorVeyronGame : MonoBehaviour {
	
	public GameObject VeyronBody;
	
	private float redColorVeyronPrefs;
	private float greenColorVeyronPrefs;
	private float blueColorVeyronPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		redColorVeyronPrefs = PlayerPrefs.GetFloat("redColorVeyron", 0f);
	    greenColorVeyronPrefs = PlayerPrefs.GetFloat("greenColorVeyron", 0.3f);
		blueColorVeyronPrefs = PlayerPrefs.GetFloat("blueColorVeyron", 0.7f);
		
		
		VeyronBody.renderer.material.color = new Color(redColorVeyronPrefs, greenColorVeyronPrefs, blueColorVeyronPrefs);
	}
}
