/*
 * Drives a computer car along tagged waypoints. Start builds a name-sorted waypoint list and picks
 * an engine torque from the level name and the saved difficulty. Each Update sets drag, then
 * NavigateTowardsWaypoint turns the current waypoint into a steer value and a torque factor, which
 * are applied to the two front WheelColliders. OnEnable must find the LevelDirection object before
 * Start sorts the waypoints, and hudfps must be set before Update, because drag and torque
 * limiting both read its fps.
 */
using UnityEngine;
using System.Collections.Generic;
 
/// <summary>
/// This makes OnEnable run in the editor too, so the lookups in FindGameObjectsEditMode also happen
/// while the scene is being edited.
/// </summary>
[ExecuteInEditMode]

public class MyAICar : MonoBehaviour {
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	
	private float inputSteer;
	private float inputTorqueLimitators;
	private Vector3 locVelocity;

	private int difficultyPrefs;

	
	/// <summary>
	/// This factor is multiplied into motor torque, and NavigateTowardsWaypoint raises or lowers it
	/// every frame.
	/// </summary>
	public float inputTorque = 0.6f;	
	/// <summary>
	/// This is the divisor for drag in Update, so a larger value means less drag at the same speed.
	/// Level2 sets it to 2500.
	/// </summary>
	public int CarSpeed = 2000;
	public float EngineTorque = 2500;
	
	public Transform centerOfMass;
	
	public HUDFPS hudfps;
	#region WaypointSytem
	/// <summary>
	/// Only objects with this tag become waypoints.
	/// </summary>
	public string tagName = "Waypoint1";
	
	/// <summary>
	/// This is the index into waypoints, and it wraps to 0 after the last one.
	/// </summary>
	public int currentWaypoint;
	public GameObject currentLevelNr;
	public GameObject levelDirection; // Car & Waypoint direction
	//storing the waypoints
	private GameObject[] waypointsgos;
	public List<Transform> waypoints;
	
	private Vector3 RelativeWaypointPosition;
	// Floats
	public float AbsInputSteerVal1 = 0.1f;
	public float AbsInputSteerVal2 = 0.08f;
	public float AbsInputSteerVal3 = 0.05f;
	/// <summary>
	/// Each unit of inputSteer gives this many degrees of wheel angle, so a steer of 0.5 gives 6
	/// degrees.
	/// </summary>
	public float steerAngleWheelsCoef = 12f;
	#endregion
	
	private void OnEnable()
	{
		FindGameObjectsEditMode();
	}
	
	// Use this for initialization	
	private void Start ()
	{
		if (centerOfMass != null)
		{
			// The marker's local position becomes the rigidbody's centre of mass. Without a
			// marker, the default one stays.
			rigidbody.centerOfMass = centerOfMass.localPosition;
		}
		
		if(!currentLevelNr)
			currentLevelNr = GameObject.FindWithTag("LevelNumber");
		
		// GetWaypoints reads levelDirection, which OnEnable set, and LevelEngineTorque reads
		// currentLevelNr, so both must come after these lookups.
		GetWaypoints();
		
		// Values 0 to 3 choose the torque band in LevelEngineTorque, and a missing key gives 0.
		difficultyPrefs = PlayerPrefs.GetInt("difficultyPrefs", 0);
				
		LevelEngineTorque();
		
		if(hudfps ==	null)
		{
			hudfps = FindObjectOfType(typeof(HUDFPS)) as HUDFPS;
		}
	}
	
	private void FindGameObjectsEditMode()
	{
		if(!hudfps)
		{
			hudfps = FindObjectOfType(typeof(HUDFPS)) as HUDFPS;
		}
		
		if(!levelDirection)
			levelDirection = GameObject.FindWithTag("LevelDirection");
	}
	
	#region WaipointSystemMethods
	private void GetWaypoints()
	{
		// The search returns objects in no set order, so the sort below fixes the route.
		waypointsgos = GameObject.FindGameObjectsWithTag(tagName);
		//instantiate the number of waypoints in our list of transforms
		waypoints = new List<Transform>();
		//populate the waypoints so we have a ordered list to navigate
		foreach(GameObject thiswaypoint in waypointsgos)
		{
			waypoints.Add(thiswaypoint.transform);
		}
		
		// Names are compared as text, so "Waypoint10" sorts before "Waypoint2". With any other
		// direction name, the list keeps the order the search returned.
		if(levelDirection.name == "Level_Normal")
			// Normal Direction
			waypoints.Sort(delegate(Transform w1, Transform w2) { return w1.name.CompareTo(w2.name); });
		else if(levelDirection.name == "Level_Reverse")
			// Reverse Direction - Backwards Looping
			waypoints.Sort(delegate(Transform w1, Transform w2) { return w2.name.CompareTo(w1.name); });
	}
	
	private void NavigateTowardsWaypoint()
	{
		//transform waypoint position from world space to this AIcar local space
		RelativeWaypointPosition = transform.InverseTransformPoint(
			new Vector3(
				waypoints[currentWaypoint].position.x, transform.position.y, 
				waypoints[currentWaypoint].position.z)
		);
		
		//if we have reached the waypoint then switch to next waypoint
		if(RelativeWaypointPosition.magnitude < 16.0f)
		{
			//move internal target to next waypoint
			currentWaypoint++;
			//reset current waypoint to first waypoint if it exceeds waypoint count
			if(currentWaypoint >= waypoints.Count)
			{
				currentWaypoint = 0;
			}
		}
		
		
		//adjust angular steering to navagate towards waypoint
		inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
		
		// Local Car Velocity Z - InverseTransformDirection(Vector3) 
		// Transforms direction from world space to local space.
		locVelocity = transform.InverseTransformDirection(rigidbody.velocity);
		
		// This limiter grows with steering, forward speed and fps. For example, steer 0.36,
		// forward speed 19 and fps 34.9 give 0.1 + 0.1 + 0.2 = 0.4.
		inputTorqueLimitators = Mathf.Abs(inputSteer) / 3.6f + locVelocity.z / 190
			+ hudfps.fps / 174.5f;
		
		// With the default thresholds, this branch covers an absolute steer under 0.05, which is a
		// nearly straight path.
		if (Mathf.Abs(inputSteer) < AbsInputSteerVal1 && Mathf.Abs(inputSteer) < AbsInputSteerVal2
			&& Mathf.Abs(inputSteer) < AbsInputSteerVal3)
		{
			if (Mathf.Abs(inputTorque) < 0.5f)
			{
				// Below 0.5 the factor grows 0.7 percent per frame, so 0.4 becomes 0.4028.
				inputTorque = inputTorque * 1.007f;	
			}
			else if(Mathf.Abs(inputTorque) >= 0.5f)
			{
				// From 0.5 upward, torque is the forward share of the direction minus the limiter.
				// Straight ahead (1) with a limiter of 0.4 gives 0.6.
				inputTorque = Mathf.Abs(RelativeWaypointPosition.z / RelativeWaypointPosition.magnitude - 
					inputTorqueLimitators);
			}
		}
		
		else if (Mathf.Abs(inputSteer) < AbsInputSteerVal1 && Mathf.Abs(inputSteer) > AbsInputSteerVal2
			&& Mathf.Abs(inputSteer) > AbsInputSteerVal3)
		{
			// With the default thresholds, an absolute steer between 0.08 and 0.1 lands here, and
			// torque is divided by 1.08 each frame while it is at least 0.4.
			if(inputTorque >= 0.4f)
			{
				inputTorque = Mathf.Abs(inputTorque / 1.08f);
			}
		}
		
		else if(Mathf.Abs(inputSteer) < AbsInputSteerVal1 && Mathf.Abs(inputSteer) < AbsInputSteerVal2
			&& Mathf.Abs(inputSteer) > AbsInputSteerVal3)
		{
			// This is the band from 0.05 to 0.08 by default, and here the floor is 0.35.
			if(inputTorque>=0.35f)
			{
				inputTorque = Mathf.Abs(inputTorque / 1.08f);
			}
		}
		
		else if(Mathf.Abs(inputSteer) > AbsInputSteerVal3 && Mathf.Abs(inputSteer) > AbsInputSteerVal2
			&& Mathf.Abs(inputSteer) > AbsInputSteerVal3)
		{
			// Steer of 0.1 and up (with the defaults) cuts torque until it drops below 0.25.
			// Starting at 0.3, it goes to 0.278, then 0.257, then 0.238, and stops.
			if(inputTorque>=0.25f)
			{
				inputTorque = Mathf.Abs(inputTorque / 1.08f);
			}
		}
	}
	#endregion
	
	// Update is called once per frame
	private void Update ()
	{
		// Drag is squared speed plus fps over CarSpeed, recomputed every frame. Speed 40 and fps
		// 60 give (1600 + 60) / 2000 = 0.83, so faster cars are slowed harder.
		rigidbody.drag = (rigidbody.velocity.sqrMagnitude + hudfps.fps) / CarSpeed;
		
		// This must run first, because the steering help below reads the locVelocity and
		// currentWaypoint it updates.
		NavigateTowardsWaypoint();

		if (centerOfMass != null)
			Debug.DrawLine (waypoints [currentWaypoint].transform.position, centerOfMass.transform.position, Color.red);
		
		#region WaypointSugestiveStering
		// Under a squared speed of 2 (about 1.4 units per second), the car turns slowly toward its
		// waypoint, so a stopped car ends up facing its target.
		if(rigidbody.velocity.sqrMagnitude < 2f)
		{
			Quaternion rotationWP = Quaternion.LookRotation(waypoints[currentWaypoint].position - 
				transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotationWP, Time.deltaTime * 1f);
		}
		else if(locVelocity.z < -10)
		{
			// Rolling backward faster than 10 units per second snaps the car to face the waypoint.
			transform.LookAt(waypoints[currentWaypoint]);
		}
		#endregion
		
		// acceleration
		FrontLeftWheel.motorTorque = EngineTorque / 4.31f * inputTorque;
		// Only the front wheels are driven. EngineTorque 7000 with inputTorque 0.6 gives each
		// about 7000 / 4.31 × 0.6 ≈ 974.
		FrontRightWheel.motorTorque = EngineTorque / 4.31f * inputTorque;
		
		// steering
		FrontLeftWheel.steerAngle = steerAngleWheelsCoef * inputSteer;
		FrontRightWheel.steerAngle = steerAngleWheelsCoef * inputSteer;
	}
	
	/// <summary>
	/// Picks EngineTorque from the level object's name and difficultyPrefs. Names other than Level1
	/// to Level6 use the last table, and a difficulty outside 0 to 3 keeps the inspector value.
	/// </summary>
	private void LevelEngineTorque()
	{
		if(currentLevelNr.name == "Level1")
		{
			if(difficultyPrefs == 0)
			{
				// Int arguments give whole numbers and exclude the upper bound, so this yields
				// 7000 to 7499. Bounds such as 8701 make the round upper value itself reachable.
				EngineTorque = Random.Range(7000, 7500);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(7500, 8000);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(8000, 8500);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(8400, 8701);
			}

		}
		
		else if(currentLevelNr.name == "Level2")
		{
			// Only Level2 changes CarSpeed, which lowers the drag set in Update at any given
			// speed.
			CarSpeed = 2500;
			if(difficultyPrefs == 0)
			{
				EngineTorque = Random.Range(4000, 4300);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(4300, 4500);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(5000, 5500);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(5700, 6100);
			}

		}
		
		else if(currentLevelNr.name == "Level3")
		{
			if(difficultyPrefs == 0)
			{
				EngineTorque = Random.Range(2600, 2800);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(2800, 3000);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(3200, 3300);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(3300, 3400);
			}

		}
		
		else if(currentLevelNr.name == "Level4")
		{
			if(difficultyPrefs == 0)
			{
				EngineTorque = Random.Range(2400, 2500);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(2700, 2750);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(2870, 2910);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(2910, 2940);
			}

		}
		
		else if(currentLevelNr.name == "Level5")
		{
			
			if(difficultyPrefs == 0)
			{
				EngineTorque = Random.Range(5000, 5500);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(6000, 6500);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(6500, 7000);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(7000, 7601);
			}

			
		}
		
		else if(currentLevelNr.name == "Level6")
		{
			
			if(difficultyPrefs == 0)
			{
				EngineTorque = Random.Range(7000, 8000);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(8000, 9000);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(9500, 10500);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(10500, 10600);
			}
		}
		
		// Level7 & up...
		else
		{
			if(difficultyPrefs == 0)
			{
				EngineTorque = Random.Range(2600, 2700);
			}
			
			else if(difficultyPrefs == 1)
			{
				EngineTorque = Random.Range(2900, 3000);
			}

			else if(difficultyPrefs == 2)
			{
				EngineTorque = Random.Range(3300, 3400);
			}
			
			else if(difficultyPrefs == 3)
			{
				EngineTorque = Random.Range(3500, 3600);
			}
		}
	}
}
