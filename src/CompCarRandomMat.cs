/*
 * Gives all five body parts of a computer car one shared, randomly chosen material. Awake caches
 * their MeshRenderers, and Start, which Unity runs after Awake, assigns a single pick from MatList
 * to each of them so the parts match.
 */
using UnityEngine;

public class CompCarRandomMat : MonoBehaviour {
	public GameObject[] MuscleCompCarBody;
	private MeshRenderer meshRenderer0;
	private MeshRenderer meshRenderer1;
	private MeshRenderer meshRenderer2;
	private MeshRenderer meshRenderer3;
	private MeshRenderer meshRenderer4;
	private Material CurrentMat;
	public Material[] MatList;
	
	private void Awake ()
	{
		// MuscleCompCarBody must hold at least five objects, each with a MeshRenderer.
		meshRenderer0 = MuscleCompCarBody[0].GetComponent<MeshRenderer>();
		meshRenderer1 = MuscleCompCarBody[1].GetComponent<MeshRenderer>();
		meshRenderer2 = MuscleCompCarBody[2].GetComponent<MeshRenderer>();
		meshRenderer3 = MuscleCompCarBody[3].GetComponent<MeshRenderer>();
		meshRenderer4 = MuscleCompCarBody[4].GetComponent<MeshRenderer>();
	}
	private void Start ()
	{
		// The int bounds exclude MatList.Length, so any entry can be picked.
		CurrentMat = MatList[Random.Range(0, MatList.Length)];
		
		meshRenderer0.material = CurrentMat;
		meshRenderer1.material = CurrentMat;
		meshRenderer2.material = CurrentMat;
		meshRenderer3.material = CurrentMat;
		meshRenderer4.material = CurrentMat;
	}
}
