/*
 * Starting after 2 s, checks every 0.1 s whether GameManager.raceStarted is true. Once it is, it
 * turns this object's MyAICar on, cancels the polling and disables itself.
 */
using UnityEngine;

public class EnableMyAICar : MonoBehaviour {
	
	private MyAICar myAICarScript;
	
	private void Start ()
	{
		myAICarScript = gameObject.GetComponent("MyAICar") as MyAICar;
		
		InvokeRepeating("EnableMyAICarScripts", 2f, 0.1f);
	}
	
	private void EnableMyAICarScripts ()
	{
		if(GameManager.raceStarted == true)
		{
			myAICarScript.enabled = true;
			CancelInvoke();
			enabled = false;
		}
	}
}
