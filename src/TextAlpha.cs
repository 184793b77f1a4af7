/*
 * Shows or hides the camera-number label by setting its white text to full or zero alpha. The
 * label is found by name in Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class TextAlpha : MonoBehaviour {
	private Text camNumberLabel;
	// Use this for initialization
	void Start () 
	{
		camNumberLabel = GameObject.Find("camera Number Text").GetComponent<Text>();
	}
	
	public void LabelAlphaEnter()
	{
		camNumberLabel.color = new Color(1f,1f,1f,1f);
	}
	
	public void LabelAlphaExit()
	{
		camNumberLabel.color = new Color(1f,1f,1f,0f);
	}
}
