/*
 * In time-attack mode, deactivates every listed computer car at start and sets the position label
 * to "1/1". A missing mode preference means "Race", which changes nothing.
 */
using UnityEngine;



public class RaceMode : MonoBehaviour {

public GameObject[] compCars;
public GameObject positionCounterGo;
UILabel positionCounter;

	// Use this for initialization
	void Start () {
		
		positionCounter = positionCounterGo.GetComponent<UILabel>();

		if (PlayerPrefs.GetString("raceModePref", "Race") == "TimeAttack"){
			
			for(int i = 0; i < compCars.Length;i++)
			{
				compCars[i].SetActive(false);
			}
			positionCounter.text = "1/1";
		}
		
		
	}
	
}
