using UnityEngine;

public class JPort:MonoBehaviour
{
	public JFinish finish;
	public int nr; //start  line is 0 higher numbers is ports
	public bool passed=false;
	
	void OnTriggerEnter(Collider colInfo)
	{
	// Only the rigidbody held in finish.who counts; other cars pass through unrecorded.
	if(colInfo.attachedRigidbody==finish.who)
	{
		passed=finish.PassPort(nr);
	}

	}
}
