using UnityEngine;

public class AudienceLookAtCar : MonoBehaviour {
	private Transform target;
	// Use this for initialization
	void Start () {
		// Keeps polling every 2 seconds until a car tagged PlayerCoG appears.
		InvokeRepeating("PlayerExists",0.17f,2f);
	}
	
	void PlayerExists()
	{
		if (GameObject.FindWithTag("PlayerCoG")) {
						target = GameObject.FindWithTag ("PlayerCoG").transform;
						// Cancels every invoke on this behaviour, which here is only the poll.
						CancelInvoke ();
				}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (target) {
				transform.LookAt (target.position);
		}
	}
}
