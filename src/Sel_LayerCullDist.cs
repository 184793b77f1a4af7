/*
 * Culls layer 9 beyond 10 units, also in edit mode; zero entries leave the other layers culled at
 * the far plane.
 */
using UnityEngine;
[ExecuteInEditMode()]
public class Sel_LayerCullDist : MonoBehaviour {
 public Sel_LayerCullDist() {
 
 }
	void Start () {
  float[] distances = new float[32];
	distances[9] = 10f;
		
        camera.layerCullDistances = distances;
	}

}
