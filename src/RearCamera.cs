/*
 * Waits for the race to start, then shows or hides the rear-view camera from the saved
 * RearCameraEnabled preference. The B key toggles the camera at any time and saves the new state.
 */
using UnityEngine;

public class RearCamera : MonoBehaviour
{
	public Camera rearCamera;
	int rearCameraEnabled = 0;

	void Start()
	{
		// The first poll runs after 2 s, and polling repeats every 0.2 s until
		// GameManager.raceStarted is true.
		InvokeRepeating("IsRaceStarted",2.0f,0.2f);
	}
	
	void IsRaceStarted()
	{
		if(GameManager.raceStarted==false){return;}
		
		else if ( GameManager.raceStarted == true ){
			StartRearCamera();
			CancelInvoke("IsRaceStarted");
		}
	}
	
	void StartRearCamera()
	{	
		rearCameraEnabled = PlayerPrefs.GetInt("RearCameraEnabled",0);
		if(rearCameraEnabled == 0){
			rearCamera.enabled = false;
		}
		else if(rearCameraEnabled == 1){
			rearCamera.enabled = true;
		}
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.B))
		{
			if(rearCamera.enabled == true){
				rearCamera.enabled = false;
				PlayerPrefs.SetInt("RearCameraEnabled",0);
			}
			else if(rearCamera.enabled == false){
				rearCamera.enabled = true;
				PlayerPrefs.SetInt("RearCameraEnabled",1);
			}
		}
	}
}
