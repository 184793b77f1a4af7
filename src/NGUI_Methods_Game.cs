using UnityEngine;

/// <summary>
/// Awake is empty, so this component has no effect.
/// </summary>
public class NGUI_Methods_Game : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
}
