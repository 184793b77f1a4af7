// Stand-in for the outside rolling-ball script: pushes its Rigidbody along the move direction, and up while jumping.
using UnityEngine;

public class Ball : MonoBehaviour {
	public float movePower = 5f;
	public float jumpPower = 2f;

	public void Move (Vector3 moveDirection, bool jump) {
		rigidbody.AddForce(moveDirection * movePower);
		if (jump)
			rigidbody.AddForce(Vector3.up * jumpPower);
	}
}
