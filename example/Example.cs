// The example: plays the engine's part on the stand-in engine. It builds the first race level as its scene
// would be, loads it, and runs it, giving the cars their speed and reporting the player car at the gates,
// as physics would. Blank placeholders stand for art and sounds.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Labels is the state the methods share: BuildRaceLevel fills it and Main reads it after each
/// frame. GameManager.raceStarted and the objects found by name and tag are the rest, so the level
/// must be loaded through Host before Drive, PassNext or the print loop run.
/// </summary>
public static class Example {

	// The labels of the HUD, in the order they are printed.
	public static readonly List<UILabel> Labels = new List<UILabel>();

	/// <summary>
	/// Keys that SetPrefs stores with SetInt. Any other key becomes a float if its value holds a
	/// point, or else a string, so "foo=3" is kept as the string "3".
	/// </summary>
	static readonly string[] IntPrefs = { "selectedCarPref", "difficultyPrefs", "RearCameraEnabled", "renderMirrorPref" };

	/// <summary>
	/// Creates the object, parents and tags it, then adds the components in the order given. While
	/// Host is building a level it does not wake added components. Awake and OnEnable run once the
	/// whole level exists, so fields set after Make are in place by then.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, string tag = null, params Type[] components) {
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		if (tag != null)
			go.tag = tag;
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	/// <summary>
	/// Makes an object holding one component of type T and returns that component rather than the
	/// object.
	/// </summary>
	static T Add<T> (string name, Transform parent = null) where T : Component {
		return Make(name, parent, null, typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// Every label made here is kept in Labels, so the order of the Label calls is the order in
	/// which Main prints their changes.
	/// </summary>
	static UILabel Label (string name, Transform hud) {
		UILabel label = Add<UILabel>(name, hud);
		Labels.Add(label);
		return label;
	}

	/// <summary>
	/// A named clip with a length of one second and no samples.
	/// </summary>
	static AudioClip Clip (string name) {
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = 1f;
		return clip;
	}

	// Level 2, track 1 in the normal direction, as its scene holds it.
	public static void BuildRaceLevel () {
		// Starts the list afresh, so building the level again does not keep the labels of an
		// earlier build.
		Labels.Clear();
		Make("Level1", null, "LevelNumber");
		Make("Level_Normal", null, "LevelDirection");
		Make("HUDFPS", null, null, typeof(HUDFPS));
		Make("Waypoints");
		// Eight waypoints 45 degrees apart on a circle of radius 200 around the origin. For
		// example, i = 2 gives a = pi/2 and the point (200, 0, 0).
		for (int i = 0; i < 8; i++) {
			double a = i * Math.PI / 4;
			Make("WP0" + i, GameObject.Find("Waypoints").transform, "Waypoint1").transform.position =
				new Vector3(200f * (float)Math.Sin(a), 0f, 200f * (float)Math.Cos(a));
		}

		// HUD and finish menu
		Transform hud = Make("HUD").transform;
		UILabel countdown = Label("Countdown", hud);
		UILabel messages = Label("Messages", hud);
		UILabel elimMessages = Label("ElimMessages", hud);
		UILabel position = Label("PositionCounter", hud);
		UILabel carClass = Label("CarClass", hud);
		UILabel place = Label("Place", hud);
		UILabel lap = Label("LapNumber", hud);
		UILabel total = Label("TotalTime", hud);
		UILabel best = Label("BestLapTime", hud);
		UIWidget bestContainer = Add<UIWidget>("BestLapTimeContainer", hud);
		UISlider volume = Add<UISlider>("CarSoundSlider", hud);
		UIPopupList speedUnit = Add<UIPopupList>("SpeedUnitPopup", hud);
		UIPopupList gearbox = Add<UIPopupList>("GearboxPopup", hud);
		UIWidget finishMenu = Add<UIWidget>("RaceFinishMenu", hud);
		// The menu starts hidden, and Main stops as soon as its alpha reaches 1.
		finishMenu.alpha = 0f;
		UIWidget options = Add<UIWidget>("GameOptions", hud);
		options.alpha = 0f;
		TweenPosition mgLogo = Add<TweenPosition>("MGLogoButton", hud);
		TweenPosition y8Logo = Add<TweenPosition>("Y8LogoButton", hud);
		// Both logo tweens are switched off, so they move nothing until enabled.
		mgLogo.enabled = y8Logo.enabled = false;
		NGUIButtonMethods2 buttons = Add<NGUIButtonMethods2>("FinishMenuButtons", hud);
		buttons.gameOptions = options.gameObject;
		buttons.raceFinishMenu = finishMenu.gameObject;

		// Cameras
		GameObject cameras = Make("CamerasManager");
		Make("Main Camera", cameras.transform, "MainCamera", typeof(Camera));
		// The manager is inactive, so its Main Camera is not active in the hierarchy and
		// Camera.main finds no camera until the manager is switched on.
		cameras.SetActive(false);
		Make("RearViewMirrorCamera", null, null, typeof(Camera), typeof(RearViewMirrorCam));

		// The player car, a prefab that InstantiatePlayerCar places at the start
		GameObject prefabs = Make("Prefabs");
		// The parent is inactive, so the template car never wakes or runs. Host.Instantiate copies
		// only the car's own active flag and puts the clone at the root, so the placed copy is
		// active.
		prefabs.SetActive(false);
		GameObject car = Make("PlayerCar", prefabs.transform, "Player",
			typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(VehicleControl), typeof(WaypointProgressTracker));
		car.GetComponent<VehicleControl>().skidSound = Clip("skid");
		Make("CoG", car.transform, "PlayerCoG");
		PlayerCars playerCars = Add<PlayerCars>("PlayerCars");
		playerCars.playerCars = new[] { car.transform };
		InstantiatePlayerCar placer = Add<InstantiatePlayerCar>("InstantiatePlayerCar");
		placer.player_cars = playerCars.transform;
		placer.carPosZ = -5f;

		// Rivals, switched on by ActivateOpponents
		GameObject[] rivals = new GameObject[11];
		for (int i = 0; i < rivals.Length; i++) {
			GameObject rival = rivals[i] = Make("compCar" + (i + 1), null, "CompCar",
				typeof(Rigidbody), typeof(Collider), typeof(WaypointProgressTracker), typeof(MyAICar), typeof(EnableMyAICar));
			// Rivals stand behind the start, alternating sides: compCar1 at (-3, 0.3, -10),
			// compCar2 at (3, 0.3, -14), and compCar11 at (-3, 0.3, -50).
			rival.transform.position = new Vector3(i % 2 == 0 ? -3f : 3f, 0.3f, -10f - 4f * i);
			MyAICar ai = rival.GetComponent<MyAICar>();
			// Both the AI script and the whole rival are off until something switches them on.
			ai.enabled = false;
			ai.FrontLeftWheel = Add<WheelCollider>("FrontLeftWheel", rival.transform);
			ai.FrontRightWheel = Add<WheelCollider>("FrontRightWheel", rival.transform);
			ai.centerOfMass = Make("CenterOfMass", rival.transform).transform;
			rival.SetActive(false);
		}
		ActivateOpponents opponents = Add<ActivateOpponents>("ActivateOpponents");
		// ActivateOpponents, RaceMode and GameManager each receive the same eleven objects,
		// rivals[i] being compCar(i + 1).
		opponents.compCar1 = rivals[0]; opponents.compCar2 = rivals[1]; opponents.compCar3 = rivals[2];
		opponents.compCar4 = rivals[3]; opponents.compCar5 = rivals[4]; opponents.compCar6 = rivals[5];
		opponents.compCar7 = rivals[6]; opponents.compCar8 = rivals[7]; opponents.compCar9 = rivals[8];
		opponents.compCar10 = rivals[9]; opponents.compCar11 = rivals[10];
		RaceMode raceMode = Add<RaceMode>("RaceMode");
		raceMode.compCars = rivals;
		raceMode.positionCounterGo = position.gameObject;

		// Slow triggers and audience
		GameObject slowTriggers = Make("SlowTriggers");
		Make("SlowZone", slowTriggers.transform, "SlowTrigger1", typeof(Collider));
		GameObject audience = Make("Audience");
		audience.transform.position = new Vector3(0f, 0f, 20f);
		Make("Spectator", audience.transform, null, typeof(Animation), typeof(AudienceAnimation));

		// The game manager
		GameManager manager = Add<GameManager>("GameManager");
		manager.carSoundSliderGo = volume.gameObject;
		manager.countdownThree = Clip("three");
		manager.countdownTwo = Clip("two");
		manager.countdownOne = Clip("one");
		manager.countdownGo = Clip("go");
		manager.slowTriggers = slowTriggers;
		manager.countdown = countdown;
		manager.messages = messages;
		manager.elimMessages = elimMessages;
		manager.camerasManager = cameras;
		manager.positionCounter = position;
		manager.carClassLabel = carClass;
		manager.placeLabel = place;
		manager.audience = audience;
		manager.compCar1 = rivals[0]; manager.compCar2 = rivals[1]; manager.compCar3 = rivals[2];
		manager.compCar4 = rivals[3]; manager.compCar5 = rivals[4]; manager.compCar6 = rivals[5];
		manager.compCar7 = rivals[6]; manager.compCar8 = rivals[7]; manager.compCar9 = rivals[8];
		manager.compCar10 = rivals[9]; manager.compCar11 = rivals[10];
		// Setting the slider's or a popup's value calls these handlers through its onChange list.
		volume.onChange.Add(manager.CarSoundUpdate);
		speedUnit.onChange.Add(manager.MphPrefsUpdate);
		gearbox.onChange.Add(manager.AutomaticPrefsUpdate);

		// The finish line and its gates
		JFinish finish = Make("Finish", null, null, typeof(Collider), typeof(JFinish)).GetComponent<JFinish>();
		finish.gameManager = manager;
		finish.raceFinishMenu = finishMenu.gameObject;
		finish.MGLogoButton = mgLogo.gameObject;
		finish.Y8LogoButton = y8Logo.gameObject;
		finish.lapNumberCounter = lap;
		finish.totalTimeCounter = total;
		finish.bestLapTimeContainer = bestContainer;
		finish.bestLapTimeLabel = best;
		// PassNext visits the finish and then the ports in index order, so the order of this array
		// is the order of a lap.
		finish.ports = new JPort[3];
		for (int i = 0; i < finish.ports.Length; i++)
			finish.ports[i] = Make("Gate" + i, null, null, typeof(Collider), typeof(JPort)).GetComponent<JPort>();
		manager.finish = finish;
	}

	// Gives each car its forward speed, as physics would: rivals at different speeds, all standing before GO.
	public static void Drive (float playerSpeed) {
		GameObject player = GameObject.FindWithTag("Player");
		List<GameObject> cars = GameObject.FindGameObjectsWithTag("CompCar").ToList();
		// A player car that is not yet placed gives null and is skipped.
		foreach (GameObject go in cars.Concat(new[] { player }).Where(g => g != null)) {
			// A rival's speed comes from the number after the seven letters of "compCar": 20 + 1.5
			// n, so compCar1 runs at 21.5 and compCar11 at 36.5.
			float speed = !GameManager.raceStarted ? 0f : go == player ? playerSpeed : 21.5f + 1.5f * int.Parse(go.name.Substring(7)) - 1.5f;
			// The rigidbody does not move the car, so the position is advanced by hand with the
			// last frame's deltaTime. Main calls Drive before Host.Frame, so the first call moves
			// nothing.
			go.rigidbody.velocity = go.transform.forward * speed;
			go.transform.position = go.transform.position + go.rigidbody.velocity * Time.deltaTime;
		}
	}

	// Reports the player car at the line, then at each gate and the line in turn, every few seconds.
	public static void PassNext (ref int passed) {
		JFinish finish = GameObject.Find("Finish").GetComponent<JFinish>();
		Collider car = GameObject.FindWithTag("Player").GetComponent<Collider>();
		// Four stops make a lap. For passed = 0 the report goes to the finish, for 1 to 3 it goes
		// to Gate0 to Gate2, and at 4 it is the finish again.
		int gates = finish.ports.Length + 1;
		GameObject next = passed % gates == 0 ? finish.gameObject : finish.ports[passed % gates - 1].gameObject;
		// Host.Send calls each script's OnTriggerEnter with the car's collider, as a trigger hit
		// would.
		next.SendMessage("OnTriggerEnter", car);
		passed++;
	}

	// Puts key=value arguments into PlayerPrefs, as the menus leave them: whole numbers for the keys read as
	// such, a value with a point as a float, the others as strings.
	public static void SetPrefs (string[] args) {
		foreach (string arg in args) {
			// The split is at the first '=' only, so a value may itself contain '='.
			string[] kv = arg.Split(new[] { '=' }, 2);
			// A value with a point is parsed with the invariant culture, so "1.5" gives 1.5
			// whatever the machine's locale.
			if (IntPrefs.Contains(kv[0]))
				PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
			else if (kv[1].Contains("."))
				PlayerPrefs.SetFloat(kv[0], float.Parse(kv[1], System.Globalization.CultureInfo.InvariantCulture));
			else
				PlayerPrefs.SetString(kv[0], kv[1]);
		}
	}

	public static void Main (string[] args) {
		// Preferences are set first, so the scene's scripts find them when they wake.
		SetPrefs(args);
		Host.AddLevel(2, "RaceTrack1", BuildRaceLevel);
		// Outside a frame Host loads at once, so the scene exists when the next line looks for the
		// finish menu.
		Application.LoadLevel(2);

		Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
		UIWidget finishMenu = GameObject.Find("RaceFinishMenu").GetComponent<UIWidget>();
		// goTime stays -1 until the first frame that sees the race started.
		float goTime = -1f, nextPass = 0f;
		int passed = 0;
		// The run lasts at most 600 s of game time, which is 30000 frames of 0.02 s.
		while (Time.time < 600f && finishMenu.alpha < 1f) {
			// The player's speed is 0 before GO, then 24, rising by 0.5 each second up to 40,
			// which it reaches 32 s after GO.
			Drive(goTime < 0f ? 0f : Math.Min(40f, 24f + 0.5f * (Time.time - goTime)));
			if (GameManager.raceStarted && goTime < 0f)
				nextPass = (goTime = Time.time) + 1f;
			bool atLine = false;
			if (goTime >= 0f && Time.time >= nextPass) {
				// This is computed before PassNext advances the count, so it is true exactly when
				// this report goes to the finish line.
				atLine = passed % (GameObject.Find("Finish").GetComponent<JFinish>().ports.Length + 1) == 0;
				PassNext(ref passed);
				// There is one report every three seconds, so a lap of four reports takes 12 s.
				nextPass += 3f;
			}
			Host.Frame(0.02f);
			// The running total time is printed as the car crosses the line.
			foreach (UILabel label in Labels.Where(l => l != null && (shown.ContainsKey(l) ? shown[l] : "") != l.text)) {
				// TotalTime changes every frame, so it is printed only in frames where the car was
				// sent to the line. Its text is still recorded every frame.
				if (label.name != "TotalTime" || atLine)
					Console.WriteLine(string.Format("{0,7:0.00}s  {1}: {2}", Time.time, label.name, label.text));
				shown[label] = label.text;
			}
		}
		Console.WriteLine(finishMenu.alpha >= 1f ? "The race is over." : "Ten minutes of game time have passed.");
	}
}
