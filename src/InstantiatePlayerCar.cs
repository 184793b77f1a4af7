/*
 * In Awake, clones the car prefab at the saved selected-car index from the PlayerCars list at the
 * set position and y rotation. It then raises a static flag that stays set until this component is
 * disabled.
 */
using UnityEngine;

public class InstantiatePlayerCar : MonoBehaviour {

	public float carPosX, carPosZ, carRotY;
	Transform playerCar;
	Transform player;
	
	public int selectedCarPrefDev;
	int selectedCarPref;
	
	public Transform player_cars;
	public float carPosY = 0.295f;
	PlayerCars player_carsScript;
	
	public static bool playerExists = false;	//used in MiniMapPlayerGO for Objective minimap

	void Awake () {
		
		player_carsScript = player_cars.GetComponent<PlayerCars>();
		
		// A missing preference uses index 0, the first entry.
		selectedCarPref = PlayerPrefs.GetInt("selectedCarPref", 0);
		
		playerCar = player_carsScript.playerCars[selectedCarPref];
		Instantiate(playerCar, new Vector3(carPosX,carPosY, carPosZ), Quaternion.Euler(0,carRotY,0));
		
		playerExists = true;
	}
	
	void OnDisable(){
		playerExists = false;
	}
	
}
