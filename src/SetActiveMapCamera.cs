/*
 * After 0.3 s, checks every 0.4 s for a player car, then activates the map camera and stops
 * checking.
 */
using UnityEngine;

public class SetActiveMapCamera : MonoBehaviour {

	public GameObject mapCamera;
	// Use this for initialization
	void Start ()
	{
		InvokeRepeating("DoesPlayerExists", 0.3f, 0.4f);
	}
	
	void DoesPlayerExists()
	{
		if(InstantiatePlayerCar.playerExists)
		{
			mapCamera.SetActive(true);
			CancelInvoke("DoesPlayerExists");
		}
	}
}
