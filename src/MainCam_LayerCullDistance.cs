using UnityEngine;

public class MainCam_LayerCullDistance : MonoBehaviour {


  void Start() {
        // Layers left at 0 use the camera's far clip plane instead.
        float[] distances = new float[32];

	// Indexes must match the project's layer numbers; names are in the trailing comments.
	distances[8] = 800f; //trees vectors
	distances[13] = 400f; //track_surfaces
	distances[14] = 100f; //sides
	distances[15] = 500f; //buildings
	distances[16] = 200f; //shadow_casters
	distances[17] = 300f; //crashGates
	distances[18] = 600f; //banks
	distances[19] = 600f; //city_buildings
	distances[21] = 700f; //grass_Decal
	distances[23] = 400f; //car_shadows_decal
	distances[27] = 180f; //nipTrans
	distances[28] = 60f; //final_Trans
		
        camera.layerCullDistances = distances;
    }

}
