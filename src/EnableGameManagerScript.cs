/*
 * Polls GameManager.raceStarted every 0.15 s; once it is true, enables the GameManager on this
 * object, stops polling and disables itself.
 */
using UnityEngine;

public class EnableGameManagerScript : MonoBehaviour
{
	GameManager script;
	void Start()
	{	
		script = gameObject.GetComponent("GameManager") as GameManager;
		
		InvokeRepeating("IsRaceStarted",0.1f,0.15f);
	}
	
	void IsRaceStarted()
	{
		if(GameManager.raceStarted==true)
		{
			script.enabled = true;
			CancelInvoke();
			enabled = false;
		}
		
	}      
}
