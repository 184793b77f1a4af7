/*
 * Gives a computer car's body one of seventeen fixed colours, picked at random in Start and
 * written to its renderer's material.
 */
using UnityEngine;

public class CompCarRandomColor : MonoBehaviour {
	public GameObject CompCarBody;
	private Color[] compColors;
	// http://www.rapidtables.com/web/color/RGB_Color.htm
	// 17 car colors (colors#1,2,4,...)
	private Color c1 = new Color(0.667f, 0, 0);
	private Color c2 = new Color(0, 0.3f, 0.7f);
	private Color c3 = new Color(0.77f, 0.5f, 0.04f);
	private Color c4 = new Color(0.12f, 0.14f, 0.15f);
	private Color c5 = new Color(0.92f, 0.39f, 0);
	private Color c6 = new Color(0, 0.298f, 0.698f);
	private Color c7 = new Color(0.165f, 0, 0.059f);
	private Color c8 = new Color(0.11f, 0.192f,0);
	private Color c9 = new Color(0.06f, 0.06f, 0.06f);
	private Color c10 = new Color(0.133f, 0.28f, 0);
	private Color c11 = new Color(0.21f, 0, 0.059f);
	private Color c12 = new Color(0, 0.21f, 0.168f);
	private Color c13 = new Color(0.25f, 0, 0);
	private Color c14 = new Color(0, 0.184f, 0);
	private Color c15 = new Color(0.5f, 0.5f, 0.5f); // inc as Gray (2CC)
	private Color c16 = new Color(0.6f, 0.263f, 0); // inc like Roux (3CC)
	private Color c17 = new Color(0.392f, 0, 0.196f); // inc like Purple (4CC)
	
	private void Start ()
	{	
		// The array is built in Start from the fields above, and its order decides which index
		// gives which colour.
		compColors = new Color[] {c1,c2,c3,c4,c5,c6,c7,c8,c9,c10,c11,c12,c13,c14,c15,c16,c17};
		// Random.Range with int arguments excludes the upper bound, so indices run from 0 to 16
		// and every colour can be chosen.
		CompCarBody.renderer.material.color = compColors[(Random.Range
			(0,compColors.Length))];
	}
}
