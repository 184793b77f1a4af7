/*
 * Ramps up drag on the root object's Rigidbody while it stays in tagged slow-down, AI or player
 * triggers, and clears it on leaving. The limit for each tag is set 2 seconds after Start from the
 * car class saved in PlayerPrefs.
 */
using UnityEngine;

public class SlowDownTrigger3 : MonoBehaviour {
	
	private Rigidbody aiCarRigidbody;
	/// <summary>
	/// These limits start at 0. Until SetRigidbodyDrag runs, or for an unknown class, non-negative
	/// drag never passes the checks, so it does not rise.
	/// </summary>
	private float rigidbodyDrag_ST1;
	private float rigidbodyDrag_ST2;
	private float rigidbodyDrag_ST3;
	private float rigidbodyDrag_AI_Trigger;
	private float rigidbodyDrag_Player_Trigger;

	private void Start ()
	{
		// The handlers below change this root body, not a Rigidbody on this object.
		aiCarRigidbody = transform.root.rigidbody;
		
		Invoke("SetRigidbodyDrag", 2);
	}

	private void SetRigidbodyDrag()
	{
		// A missing key reads as "D".
		if(PlayerPrefs.GetString("carsClassPrefs", "D") == "D")
		{
			rigidbodyDrag_ST1 = 0.15f;
			rigidbodyDrag_ST2 = 0.25f;
			rigidbodyDrag_ST3 = 0.35f;
			
			rigidbodyDrag_AI_Trigger = 0.1f;
			rigidbodyDrag_Player_Trigger = 0.2f;
		}

		else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "C")
		{
			rigidbodyDrag_ST1 = 0.25f;
			rigidbodyDrag_ST2 = 0.45f;
			rigidbodyDrag_ST3 = 0.65f;
			
			rigidbodyDrag_AI_Trigger = 0.4f;
			rigidbodyDrag_Player_Trigger = 0.6f;
		}

		else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "B")
		{
			rigidbodyDrag_ST1 = 0.45f;
			rigidbodyDrag_ST2 = 0.65f;
			rigidbodyDrag_ST3 = 0.9f;
			
			rigidbodyDrag_AI_Trigger = 0.7f;
			rigidbodyDrag_Player_Trigger = 1f;
		}
		
		else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "A")
		{
			rigidbodyDrag_ST1 = 0.75f;
			rigidbodyDrag_ST2 = 1.2f;
			rigidbodyDrag_ST3 = 1.6f;
			
			rigidbodyDrag_AI_Trigger = 1f;
			rigidbodyDrag_Player_Trigger = 1.5f;
		}
	}

	/// <summary>
	/// Each physics step adds the tag's step while drag is below that tag's limit, so drag can end
	/// up to one step above the limit.
	/// </summary>
	private void OnTriggerStay (Collider colInfo)
	{
		if(colInfo.tag == "SlowTrigger1" && aiCarRigidbody.drag < rigidbodyDrag_ST1)
		{
			aiCarRigidbody.drag = aiCarRigidbody.drag + 0.001f; 
		}
		
		if(colInfo.tag == "SlowTrigger2" && aiCarRigidbody.drag < rigidbodyDrag_ST2)
		{
			aiCarRigidbody.drag = aiCarRigidbody.drag + 0.002f; 
		}
		
		if(colInfo.tag == "SlowTrigger3" && aiCarRigidbody.drag < rigidbodyDrag_ST3)
		{
			aiCarRigidbody.drag = aiCarRigidbody.drag + 0.006f; 
		}
		// Unlike the slow-down tags in SlowDownTrigger2, these two tags ramp drag by 0.05 per
		// step. Class A reaches its AI limit of 1 from 0 in about 20 steps.
		if(colInfo.tag == "AI_Trigger" && aiCarRigidbody.drag < rigidbodyDrag_AI_Trigger)
		{
			aiCarRigidbody.drag = aiCarRigidbody.drag + 0.05f; 
		}
		if(colInfo.tag == "Player_Trigger" && aiCarRigidbody.drag < rigidbodyDrag_Player_Trigger)
		{
			aiCarRigidbody.drag = aiCarRigidbody.drag + 0.05f; 
		}
	}
	
	private void OnTriggerExit (Collider colInfo)
	{
		// Leaving any of the five tags clears drag to 0, even if another trigger still overlaps.
		if(colInfo.tag == "SlowTrigger1" || colInfo.tag == "SlowTrigger2"
			|| colInfo.tag == "SlowTrigger3" || colInfo.tag == "Player_Trigger"
			|| colInfo.tag == "AI_Trigger")
		{
			aiCarRigidbody.drag = 0f; 
		}
	}
}
