/*
 * Turns on a subset of the eleven inspector-assigned opponent cars based on a saved opponent-count
 * preference, then turns them all off again in time-attack mode. Awake groups the cars into one
 * full array and four small groups, and the count setting picks which groups or single cars to
 * activate, with a random pick inside each group. Start runs after Awake, so the time-attack check
 * overrides whatever Awake enabled.
 */
using UnityEngine;

public class ActivateOpponents : MonoBehaviour {

	public GameObject compCar1;
	public GameObject compCar2;
	public GameObject compCar3;
	public GameObject compCar4;
	public GameObject compCar5;
	public GameObject compCar6;
	public GameObject compCar7;
	public GameObject compCar8;
	public GameObject compCar9;
	public GameObject compCar10;
	public GameObject compCar11;	
	
	GameObject[] opponentCars1;
	GameObject[] opponentCars2;
	GameObject[] opponentCars3;
	GameObject[] opponentCars4;
	GameObject[] opponentCars5;
	

	void	Awake () {
		opponentCars1 =		new GameObject[] {compCar1,compCar2,compCar3, compCar4,compCar5,compCar6, compCar7,compCar8,compCar9, compCar10, compCar11};
		opponentCars2 =		new GameObject[] {compCar1,compCar2,compCar3};
		opponentCars3 =		new GameObject[] {compCar4,compCar5,compCar6};
		opponentCars4 = 	new GameObject[] {compCar7,compCar8,compCar9};
		opponentCars5 =		new GameObject[] {compCar10,compCar11};
		
		
		// A missing preference counts as "11"; any stored value other than "1", "3", "7" or "11"
		// activates no car.
		if (PlayerPrefs.GetString("opponentsPrefs", "11") == "1"){
			opponentCars1[Random.Range(0, opponentCars1.Length )].SetActive(true);
		}
		
		else if (PlayerPrefs.GetString("opponentsPrefs", "11") == "3"){
			opponentCars2[Random.Range(0, opponentCars2.Length )].SetActive(true);
			opponentCars3[Random.Range(0, opponentCars3.Length )].SetActive(true);
			opponentCars4[Random.Range(0, opponentCars4.Length )].SetActive(true);
		}
		
		else if (PlayerPrefs.GetString("opponentsPrefs", "11") == "7"){
			// "7" means one random car from cars 4-6, one from cars 7-9, plus the five fixed cars
			// 1, 2, 3, 10 and 11.
			opponentCars3[Random.Range(0, opponentCars3.Length )].SetActive(true);
			opponentCars4[Random.Range(0, opponentCars4.Length )].SetActive(true);
			compCar1.SetActive(true);
			compCar2.SetActive(true);
			compCar3.SetActive(true);
			compCar10.SetActive(true);
			compCar11.SetActive(true);
		}
		
		else if (PlayerPrefs.GetString("opponentsPrefs", "11") == "11"){
			foreach (GameObject go in opponentCars1){	
			go.SetActive(true);	
			}
		}
		
	}
	
	void Start (){
		if (PlayerPrefs.GetString("raceModePref", "Race") == "TimeAttack"){
			foreach (GameObject go in opponentCars1){	
			go.SetActive(false);	
			}
		}
	}


}
