/*
 * Gives this object's mesh renderer one material picked at random from MatList when the scene
 * starts.
 */
using UnityEngine;

public class ChangeAdBannerMat : MonoBehaviour {

	MeshRenderer meshRenderer;	
	Material CurrentMat;
	public Material[] MatList;
	int MatNumber;

	
	void  Awake (){
	meshRenderer = gameObject.GetComponent<MeshRenderer>();

	}
	
	// Use this for initialization
	void Start () {
	
		
		// MatList needs at least one entry; the integer range excludes its upper bound.
		CurrentMat = MatList[Random.Range(0, MatList.Length)];
		meshRenderer.material = CurrentMat;
	}
}
