using UnityEngine;

public class MainCam_LayerCullDistance2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Layers left at 0 use the camera's far clip plane.
		float[] layerCull = new float[32];
		
		layerCull[8] = 50;  //Buildings
		layerCull[9] = 700;  //Buildings_Obstacles
		layerCull[10] = 400; //Buildings_Smaller
		layerCull[11] = 500;  //Roads -grass no colliders
		layerCull[12] = 700;  //MissingPiece
		layerCull[17] = 200;  //Decals
		
		GetComponent<Camera>().layerCullDistances = layerCull;
		
	}
	
		
}
