// Stand-in for the outside car scripts: the distance a car has covered along its heading.
using UnityEngine;

public class WaypointProgressTracker : MonoBehaviour {
	public float progressDistance;

	void Update () {
		progressDistance += Vector3.Dot(rigidbody.velocity, transform.forward) * Time.deltaTime;
	}
}
