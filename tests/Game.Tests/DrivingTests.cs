/*
 * Checks the rival AI, self-righting, slow-down drag, the track-edge trigger, scenery hiding and
 * the wing. Trigger events are delivered straight to objects with SendMessage instead of moving
 * colliders into each other. AiLevel builds the objects the AI tests vary: objects tagged
 * LevelNumber and LevelDirection named after the level and the direction, waypoints tagged
 * Waypoint1 and named W0 upward, and a car with two front wheels. It keeps that car in the static
 * car field, and body is static too, so each test rebuilds them before reading them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// AI driving and the track triggers.
public class DrivingTests {
	[Fact]
	public void RivalsDriveOnAtGoFollowingTheWaypointsInOrderWithLevelTorque () {
		Scene.Race("opponentsPrefs=1", "difficultyPrefs=1");
		MyAICar ai = GameObject.FindWithTag("CompCar").GetComponent<MyAICar>();
		// The rivals stay disabled through 6 s and are enabled by 6.2 s, so they start at go.
		Host.Run(6f);
		Assert.False(ai.enabled);
		Host.Run(0.2f);
		Assert.True(ai.enabled);
		// The level's eight waypoints must come in name order, WP00 to WP07.
		Assert.Equal(Enumerable.Range(0, 8).Select(i => "WP0" + i), ai.waypoints.Select(w => w.name));
		Assert.InRange(ai.EngineTorque, 7500f, 7999f);
		Assert.True(ai.FrontLeftWheel.motorTorque > 0f);
	}

	static MyAICar car;

	static void AiLevel (string level, string direction, params Vector3[] waypoints) {
		new GameObject(level) { tag = "LevelNumber" };
		new GameObject(direction) { tag = "LevelDirection" };
		Scene.Add<HUDFPS>();
		for (int i = 0; i < waypoints.Length; i++)
			new GameObject("W" + i) { tag = "Waypoint1" }.transform.position = waypoints[i];
		car = Scene.Make("Car", typeof(Rigidbody), typeof(MyAICar)).GetComponent<MyAICar>();
		car.FrontLeftWheel = Scene.Add<WheelCollider>();
		car.FrontRightWheel = Scene.Add<WheelCollider>();
		car.centerOfMass = new GameObject("CoM").transform;
	}

	[Fact]
	public void ReverseLevelsTakeTheWaypointsDescendingAndTheNextOneWithin16Units () {
		Scene.Load(() => AiLevel("Level2", "Level_Reverse", new Vector3(50, 0, 100), new Vector3(-50, 0, 100), new Vector3(0, 0, 10)), 3);
		// In reverse order the first target is W2 at (0,0,10), only 10 units from the car at the
		// origin and so within 16, which means one frame already moves currentWaypoint on to 1.
		Host.Frame(0.02f);
		Assert.Equal(new[] { "W2", "W1", "W0" }, car.waypoints.Select(w => w.name));
		Assert.Equal(1, car.currentWaypoint);
		Host.Frame(0.02f);
		// W1 at (-50,0,100) lies to the left, which gives a negative steer angle.
		Assert.True(car.FrontLeftWheel.steerAngle < 0f);
		Assert.Equal(2500, car.CarSpeed);
		car.transform.position = new Vector3(50, 0, 95);
		// At (50,0,95) the car is 5 units from W0, the last of three waypoints, so the index wraps
		// to 0.
		car.currentWaypoint = 2;
		Host.Frame(0.02f);
		Assert.Equal(0, car.currentWaypoint);
	}

	[Fact]
	public void SteeringFollowsTheWaypointsSide () {
		// With no centre of mass, which Start allows.
		Scene.Load(() => { AiLevel("Level3", "Level_Normal", new Vector3(40, 0, 40)); car.centerOfMass = null; }, 4);
		Host.Run(0.1f);
		// The waypoint at (40,0,40) lies to the right, so both front wheels steer at the same
		// positive angle.
		Assert.True(car.FrontLeftWheel.steerAngle > 0f);
		Assert.Equal(car.FrontLeftWheel.steerAngle, car.FrontRightWheel.steerAngle);
	}

	[Theory]
	[InlineData("Level1", 0, 7000, 7499)]
	[InlineData("Level2", 3, 5700, 6099)]
	[InlineData("Level4", 2, 2870, 2909)]
	[InlineData("Level6", 1, 8000, 8999)]
	[InlineData("Level9", 3, 3500, 3599)]
	public void EngineTorqueByLevelAndDifficulty (string level, int difficulty, float min, float max) {
		// Only the level name and the difficulty preference change between cases, and each range
		// is the torque the AI must pick for that pair.
		Scene.Load(() => AiLevel(level, "Level_Normal", new Vector3(0, 0, 50)), 2, "difficultyPrefs=" + difficulty);
		Host.Frame(0.02f);
		Assert.InRange(car.EngineTorque, min, max);
	}

	[Fact]
	public void SelfRightingRightsATippedCarAndMovesAStalledOne () {
		Transform tipped = null, stalled = null;
		Scene.Load(() => {
			tipped = Scene.Make("Tipped", typeof(Rigidbody), typeof(AICarSelfRighting)).transform;
			tipped.rotation = Quaternion.Euler(0f, 0f, 90f);
			stalled = Scene.Make("Stalled", typeof(Rigidbody), typeof(AICarSelfRighting)).transform;
		}, 3);
		// After 10.1 s the tipped car stands upright at height 0.5, and the stalled one has been
		// moved to about (0, 0.1, 3).
		Host.Run(10.1f);
		Assert.Equal(1f, tipped.up.y, 4);
		Assert.Equal(0.5f, tipped.position.y, 4);
		Scene.Near(new Vector3(0f, 0.1f, 3f), stalled.position);
	}

	static Rigidbody body;

	[Theory]
	[InlineData("D", 0.15f, 0.25f, 0.35f, 1f)]
	[InlineData("C", 0.25f, 0.45f, 0.65f, 1.5f)]
	[InlineData("B", 0.45f, 0.65f, 0.9f, 1f)]
	[InlineData("A", 0.75f, 1.4f, 1.9f, 2.5f)]
	public void SlowZonesRaiseDragByCarClassAndLeavingResetsIt (string carClass, float st1, float st2, float st3, float player) {
		Scene.Load(() => body = Scene.Make("Car", typeof(Rigidbody), typeof(SlowDownTrigger2)).rigidbody, 2, "carsClassPrefs=" + carClass);
		Host.Run(2.1f);
		float[] caps = { st1, st2, st3 };
		for (int zone = 1; zone <= 3; zone++) {
			Collider trigger = new GameObject("Zone") { tag = "SlowTrigger" + zone }.AddComponent<Collider>();
			// 2000 stays are enough for the drag to climb to the zone's cap for the class. The
			// range allows at most 0.0061 above the cap, and leaving the zone resets the drag to
			// 0.
			for (int i = 0; i < 2000; i++)
				body.SendMessage("OnTriggerStay", trigger);
			Assert.InRange(body.drag, caps[zone - 1], caps[zone - 1] + 0.0061f);
			body.SendMessage("OnTriggerExit", trigger);
			Assert.Equal(0f, body.drag);
		}
		// Player and AI triggers set the drag at once: the player value depends on the class, and
		// the AI value is 2 in every case.
		body.SendMessage("OnTriggerEnter", new GameObject("T") { tag = "Player_Trigger" }.AddComponent<Collider>());
		Assert.Equal(player, body.drag);
		body.SendMessage("OnTriggerEnter", new GameObject("T") { tag = "AI_Trigger" }.AddComponent<Collider>());
		Assert.Equal(2f, body.drag);
	}

	[Fact]
	public void SlowDownTrigger3SlowsItsCarsRootAtAiAndPlayerTriggers () {
		Scene.Load(() => {
			body = Scene.Make("Car", typeof(Rigidbody)).rigidbody;
			// The sensor is a child of the car, and the drag it raises belongs to the car's own
			// Rigidbody.
			Scene.Add<SlowDownTrigger3>().transform.parent = body.transform;
		}, 2, "carsClassPrefs=A");
		Host.Run(2.1f);
		GameObject sensor = GameObject.Find("SlowDownTrigger3");
		Collider ai = new GameObject("T") { tag = "AI_Trigger" }.AddComponent<Collider>();
		for (int i = 0; i < 100; i++)
			sensor.SendMessage("OnTriggerStay", ai);
		Assert.InRange(body.drag, 1f, 1.05f);
		sensor.SendMessage("OnTriggerExit", ai);
		Assert.Equal(0f, body.drag);
	}

	[Fact]
	public void OffTheTrackARivalIsRemovedAndThePlayerRestartsTheLevel () {
		int builds = 0;
		Scene.Load(() => {
			builds++;
			Example.BuildRaceLevel();
			BottomColliderScript bottom = Scene.Add<BottomColliderScript>();
			bottom.messagesGo = GameObject.Find("Messages");
			bottom.gameManager = Scene.Find<GameManager>("GameManager");
		}, 2);
		Host.Frame(0.02f);
		GameObject bottomGo = GameObject.Find("BottomColliderScript");
		GameObject rival = GameObject.Find("compCar1");
		// The rival is hit through its first child's collider, yet the whole rival object is
		// deactivated.
		bottomGo.SendMessage("OnTriggerEnter", rival.transform.Cast<Transform>().First().GetComponent<Collider>());
		Assert.False(rival.activeSelf);
		bottomGo.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Player").GetComponent<Collider>());
		Assert.Equal("Out of track ... Restarting level !", Scene.Find<UILabel>("Messages").text);
		// The level is rebuilt about 2 s after the player falls: there is no second build by 1.9
		// s, and there is one by 2.1 s.
		Host.Run(1.9f);
		Assert.Equal(1, builds);
		Host.Run(0.2f);
		Assert.Equal(2, builds);
	}

	[Fact]
	public void DisableObjectsHidesRenderersWhileThePlayerIsInsideAndWingPressesDown () {
		Renderer[] renders = null;
		Rigidbody other = null;
		Scene.Load(() => {
			Scene.Make("Player", typeof(Rigidbody), typeof(Collider)).tag = "Player";
			other = Scene.Make("Other", typeof(Rigidbody), typeof(Collider)).rigidbody;
			GameObject scenery = new GameObject("Scenery");
			renders = new[] { Scene.Add<MeshRenderer>("A"), Scene.Add<MeshRenderer>("B") };
			foreach (Renderer r in renders)
				r.transform.parent = scenery.transform;
			Scene.Add<DisableObjects>().theObject = scenery;
			Scene.Add<Wing>().transform.parent = other.transform;
		}, 2);
		Host.Frame(0.02f);
		GameObject zone = GameObject.Find("DisableObjects");
		Collider player = GameObject.FindWithTag("Player").GetComponent<Collider>();
		// A body without the Player tag leaves the renderers on; only the player hides them, and
		// only until it leaves.
		zone.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		Assert.All(renders, r => Assert.True(r.enabled));
		zone.SendMessage("OnTriggerEnter", player);
		Assert.All(renders, r => Assert.False(r.enabled));
		zone.SendMessage("OnTriggerExit", player);
		Assert.All(renders, r => Assert.True(r.enabled));

		// The Wing is a child of the other body; doubling the forward speed from 10 to 20 changes
		// the downward velocity after one frame from -1 to -4, four times as much.
		other.velocity = new Vector3(0f, 0f, 10f);
		Host.Frame(0.02f);
		Assert.Equal(-1f, other.velocity.y, 4);
		other.velocity = new Vector3(0f, 0f, 20f);
		Host.Frame(0.02f);
		Assert.Equal(-4f, other.velocity.y, 3);
	}
}
