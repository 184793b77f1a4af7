using UnityEngine;

public class Rear_LayerCullDistance : MonoBehaviour {


  void Start() {
        float[] distances = new float[32];
	//distance[layer] = x  sets a cull distance in meters based on layers - 32 distances

	  distances[8] = 600f; //trees vectors
	// Shorter than the main camera's distances, so the mirror draws less.
	distances[13] = 100f; //track_surfaces
	distances[14] = 100f; //sides
	distances[15] = 400f; //buildings
	distances[16] = 200f; //shadow_casters
	distances[17] = 100f; //crashGates
	distances[18] = 400f; //banks
	distances[19] = 300f; //city_buildings
	distances[21] = 400f; //grass_Decal
    distances[23] = 300f; //car_shadows_decal
    distances[27] = 50f; //nipTrans
    distances[28] = 30f; //final_Trans
		
        // Assigned once; changing these arrays later has no effect until Start runs again.
        camera.layerCullDistances = distances;
    }

}
