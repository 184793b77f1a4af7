/*
 * Activates, together with all its children, the one player car matching the saved selected-car
 * index, but only when no object tagged Player exists yet in the scene. Indices 0 to 10 map in
 * order to the eleven public car fields, and any other index falls back to the lamb object.
 */
using UnityEngine;

public class ActivatePlayerCar : MonoBehaviour {
	
	public GameObject fordGT;
	public GameObject catamount;
	public GameObject ferrari;
	public GameObject mustang;
	public GameObject lamb;
	public GameObject porsche;
	public GameObject stockcar;
	public GameObject countach;
	public GameObject astonMartin;
	public GameObject logan;
	public GameObject shelby;
	
	GameObject player;
	
	int selectedCarPref;

	// Use this for initialization
	void Start () {
		
		// A missing preference reads as 0, which selects fordGT.
		selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);
		
		// If a Player-tagged object is found, every branch below fails and no car is activated.
		player = GameObject.FindWithTag ("Player");
		
		if (player == null &&  selectedCarPref == 0)
		{
			SetActiveRecursively2.SetGoActiveRecursively(fordGT, true);
		}
		
		else if (player == null && selectedCarPref == 1)
		{
			SetActiveRecursively2.SetGoActiveRecursively(catamount, true);
		}
		else if (player == null && selectedCarPref == 2)
		{
			SetActiveRecursively2.SetGoActiveRecursively(ferrari, true);
		}
		else if (player == null && selectedCarPref == 3)
		{
			SetActiveRecursively2.SetGoActiveRecursively(mustang, true);
		}
		else if (player == null && selectedCarPref == 4)
		{
			SetActiveRecursively2.SetGoActiveRecursively(lamb, true);
		}
		else if (player == null && selectedCarPref == 5)
		{
			SetActiveRecursively2.SetGoActiveRecursively(porsche, true);
		}
		else if (player == null && selectedCarPref == 6)
		{
			SetActiveRecursively2.SetGoActiveRecursively(stockcar, true);
		}
		else if (player == null && selectedCarPref == 7)
		{
			SetActiveRecursively2.SetGoActiveRecursively(countach, true);
		}
		else if (player == null && selectedCarPref == 8)
		{
			SetActiveRecursively2.SetGoActiveRecursively(astonMartin, true);
		}
		else if (player == null && selectedCarPref == 9)
		{
			SetActiveRecursively2.SetGoActiveRecursively(logan, true);
		}
		else if (player == null && selectedCarPref == 10)
		{
			SetActiveRecursively2.SetGoActiveRecursively(shelby, true);
		}
		else if (player == null)
		{
			// Reached for negative or above-10 indices, for example a stored 12.
			SetActiveRecursively2.SetGoActiveRecursively(lamb, true);
		}
		
	}
}
