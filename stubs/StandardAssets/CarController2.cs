// Stand-in for the outside car scripts: the car's sideways speed, which the car sounds follow.
using UnityEngine;

public class CarController2 : MonoBehaviour {
	public float slipVelo;

	void FixedUpdate () {
		slipVelo = Vector3.Dot(rigidbody.velocity, transform.right);
	}
}
