/*
 * Shows or hides a group of spectators by their distance to the object tagged PlayerCoG. One timer
 * polls until that object appears, and a second timer compares the distance every two seconds.
 */
using UnityEngine;

public class AudienceDistanceToCar : MonoBehaviour {
	public Transform other;
	public GameObject [] audience;
	// Use this for initialization
	void Start () {
		InvokeRepeating("PlayerExists",1f,2f);
		InvokeRepeating("DistanceToCar",2.2f,2f);
	}

	void PlayerExists()
	{
		if (GameObject.FindWithTag("PlayerCoG")) {
						other = GameObject.FindWithTag ("PlayerCoG").transform;
						// Cancels only the search; DistanceToCar keeps repeating.
						CancelInvoke ("PlayerExists");
				}
	}

	void DistanceToCar()
	{
		if (other) {
			float distance = Vector3.Distance (other.position, transform.position);
						

						// Beyond 400 units every spectator is deactivated; at or within it every
						// spectator is reactivated on each tick.
						if (distance > 400f) {
							foreach(GameObject spectator in audience){
								spectator.SetActive (false);
							}
							//turn off
						} else {
							foreach(GameObject spectator in audience){
								spectator.SetActive (true);
							}
							//turn on
						}
				}
			}
	}
