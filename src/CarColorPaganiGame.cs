/*
 * Reads three colour components from PlayerPrefs in Start and applies them to the body object's
 * material.
 */
using UnityEngine;

public class CarColorPaganiGame : MonoBehaviour {
	
	public GameObject PaganiBody;
	private float redColorPaganiPrefs;
	private float greenColorPaganiPrefs;
	private float blueColorPaganiPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		// The defaults cover keys that were never saved, which gives the starting colour.
		redColorPaganiPrefs = PlayerPrefs.GetFloat("redColorPagani", 0f);
		greenColorPaganiPrefs = PlayerPrefs.GetFloat("greenColorPagani", 0.065f);
		blueColorPaganiPrefs = PlayerPrefs.GetFloat("blueColorPagani", 0.179f);
		
		// Alpha is 1 from this constructor.
		PaganiBody.renderer.material.color = new Color(redColorPaganiPrefs, greenColorPaganiPrefs, blueColorPaganiPrefs);
	}
}
