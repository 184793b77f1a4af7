/*
 * Raises or sets drag on this object's own Rigidbody while it is inside tagged slow-down triggers,
 * and clears the drag when it leaves. The drag limits start at the field values and are replaced 2
 * seconds after Start by values for the car class saved in PlayerPrefs.
 */
using UnityEngine;

public class SlowDownTrigger2 : MonoBehaviour {
	
	private Rigidbody aiCarRigidbody;

	private float rigidbodyDrag_ST1 = 0.2f;
	private float rigidbodyDrag_ST2 = 0.4f;
	private float rigidbodyDrag_ST3 = 0.8f;
	
	private float rigidbodyDrag_Player_Trigger = 2f;

	// Use this for initialization
	void Start ()
	{
		aiCarRigidbody = transform.root.rigidbody;
		
		// Until this call runs, the initial field values are in force.
		Invoke("SetRigidbodyDrag", 2);
	}

	private void SetRigidbodyDrag()
	{
		// A missing key reads as "D". A class other than D, C, B or A keeps the current limits.
		if(PlayerPrefs.GetString("carsClassPrefs", "D") == "D")
		{
			rigidbodyDrag_ST1 = 0.15f;
			rigidbodyDrag_ST2 = 0.25f;
			rigidbodyDrag_ST3 = 0.35f;
			
			rigidbodyDrag_Player_Trigger = 1;
		}

		else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "C")
		{
			rigidbodyDrag_ST1 = 0.25f;
			rigidbodyDrag_ST2 = 0.45f;
			rigidbodyDrag_ST3 = 0.65f;
			
			rigidbodyDrag_Player_Trigger = 1.5f;
		}

		else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "B")
		{
			rigidbodyDrag_ST1 = 0.45f;
			rigidbodyDrag_ST2 = 0.65f;
			rigidbodyDrag_ST3 = 0.9f;
			
			rigidbodyDrag_Player_Trigger = 1;
		}
		
		else if(PlayerPrefs.GetString("carsClassPrefs", "D") == "A")
		{
			rigidbodyDrag_ST1 = 0.75f;
			rigidbodyDrag_ST2 = 1.4f;
			rigidbodyDrag_ST3 = 1.9f;
			
			rigidbodyDrag_Player_Trigger = 2.5f;
		}
	}

	private void OnTriggerStay (Collider colInfo)
	{
		// OnTriggerStay fires every physics step, so drag climbs by a fixed step until it reaches
		// the limit. From 0, steps of 0.001 reach 0.15 after about 150 steps.
		if(colInfo.tag == "SlowTrigger1" && rigidbody.drag < rigidbodyDrag_ST1)
		{
			rigidbody.drag = rigidbody.drag + 0.001f; 
		}
		
		if(colInfo.tag == "SlowTrigger2" && rigidbody.drag < rigidbodyDrag_ST2)
		{
			rigidbody.drag = rigidbody.drag + 0.002f; 
		}
		
		if(colInfo.tag == "SlowTrigger3" && rigidbody.drag < rigidbodyDrag_ST3)
		{
			rigidbody.drag = rigidbody.drag + 0.006f; 
		}
	}
	
	private void OnTriggerEnter (Collider colInfo)
	{
		// These two tags set drag at once rather than ramping it up.
		if(colInfo.tag == "AI_Trigger")
		{
			rigidbody.drag = 2f;
		}
		
		if(colInfo.tag == "Player_Trigger")
		{
			rigidbody.drag = rigidbodyDrag_Player_Trigger;
		}
	}
	
	private void OnTriggerExit (Collider colInfo)
	{
		// Leaving any one of the five trigger types clears drag to 0, even while the car still
		// overlaps another of them.
		if(colInfo.tag == "SlowTrigger1" || colInfo.tag == "SlowTrigger2"
			|| colInfo.tag == "SlowTrigger3" || colInfo.tag == "Player_Trigger"
			|| colInfo.tag == "AI_Trigger")
		{
			rigidbody.drag = 0f; 
		}
	}
}
