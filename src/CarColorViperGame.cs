using UnityEngine;

public class CarColorViperGame: MonoBehaviour {
	
	public GameObject ViperBody;
	private float redColorViperPrefs;
	private float greenColorViperPrefs;
	private float blueColorViperPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		redColorViperPrefs = PlayerPrefs.GetFloat("redColorViper", 0.667f);
	    greenColorViperPrefs = PlayerPrefs.GetFloat("greenColorViper", 0f);
		blueColorViperPrefs = PlayerPrefs.GetFloat("blueColorViper", 0f);
		
		
		ViperBody.renderer.material.color = new Color(redColorViperPrefs, greenColorViperPrefs, blueColorViperPrefs);
	}
}
