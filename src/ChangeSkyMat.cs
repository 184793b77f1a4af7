/*
 * Each time the object is enabled, it puts a randomly chosen MatList material on its own
 * MeshRenderer.
 */
using UnityEngine;

public class ChangeSkyMat : MonoBehaviour {
	
	private MeshRenderer meshRenderer;
	public Material CurrentMat;
	public Material[] MatList;
	
	private int MatNumberSky;
	
	private void OnEnable ()
	{
		meshRenderer = gameObject.GetComponent<MeshRenderer>();
		
		// The int overload excludes 11, so the index runs from 0 to 10 and MatList needs at least
		// 11 entries.
		MatNumberSky = Random.Range(0, 11);
		CurrentMat = MatList[MatNumberSky];
		
		meshRenderer.material = CurrentMat;
	}
}
