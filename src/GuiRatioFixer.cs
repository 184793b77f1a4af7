/*
 * Once at start, scales this object's x by m_NativeRatio over the screen's width-to-height ratio.
 */
using UnityEngine;

public class GuiRatioFixer : MonoBehaviour {
		
	public float m_NativeRatio = 1.777778f;
	
	
	
	void Start()
	{
		
		float current_ratio = (float)Screen.width / Screen.height;

		Vector3 scale = transform.localScale;
		
		// On a 4:3 screen with the 16:9 default, x grows by about 1.333.
		scale.x *= (m_NativeRatio / current_ratio);
		
		transform.localScale = scale;
	}


	
}
