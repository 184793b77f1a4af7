/*
 * On start, activates one randomly chosen object from the inspector-assigned camera paths.
 */
using UnityEngine;

public class CameraPathManager : MonoBehaviour {
	
	public GameObject[] cameraPaths;
	
	void Start () {	
		cameraPaths[Random.Range(0, cameraPaths.Length)].SetActive(true);
	}
		
}
