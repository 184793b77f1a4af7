using UnityEngine;

public class CarColorPaganiGame : MonoBehaviour {
	
	public GameObject PaganiBody;
	private float redColorPaganiPrefs;
	private float greenColorPaganiPrefs;
	private float blueColorPaganiPrefs;
		
	// Use this for initialization
	private void Start ()
	{
		redColorPaganiPrefs = PlayerPrefs.GetFloat("redColorPagani", 0.165f);
		greenColorPaganiPrefs = PlayerPrefs.GetFloat("greenColorPagani", 0f);
		blueColorPaganiPrefs = PlayerPrefs.GetFloat("blueColorPagani", 0.059f);
		
		PaganiBody.renderer.material.color = new Color(redColorPaganiPrefs, greenColorPaganiPrefs, blueColorPaganiPrefs);
	}
}
