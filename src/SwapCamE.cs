using UnityEngine;

	public class SwapCamE: MonoBehaviour {
	public Transform[] LookObjects;
	public int CamNum;
	public int MaxCam = 1;
	public Transform target;
	public float damping = 1;
	public bool smooth = true;
	public bool Getswap = true;
	
	void LateUpdate() {
		// With Getswap off, an inspector-set target is kept instead of the array entry.
		if(Getswap)
		 	target = LookObjects[CamNum];
		if(target) {
			if(smooth) {
			  // Look at and dampen the rotation
			  Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			  // Turns a fraction of the remaining angle per frame: damping 1 at 60 fps is about
			  // 1/60.
			  transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping );
			}
			else {
				// Just lookat
				transform.LookAt(target);
			}
		}
		if(Input.GetKeyUp(KeyCode.C)) {
		   	CamSwap();
		}
	}
	
	// Use this for initialization
	void Start () {
		
		// Overrides any inspector value so swapping wraps at the array's end.
		MaxCam = LookObjects.Length - 1;
		// Frozen rotation keeps physics from fighting the scripted look rotation.
		if (rigidbody) {
			// Make the rigid body not change rotation
   			rigidbody.freezeRotation = true;
		}
	}

	void CamSwap(){	
		// Wraps the index: with three targets, 0→1→2→0.
		if(CamNum == MaxCam)
			CamNum = 0;
		else
			CamNum++;	   
	}
	
	}
