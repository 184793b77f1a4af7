/*
 * Runs a race scene. It loads menu choices from PlayerPrefs into the vehicle settings and labels.
 * After one second it activates the cameras and plays a 3-2-1-GO countdown that sets the static
 * raceStarted flag. Once that flag is seen, UpdatePosition runs every 0.3 s: it wraps each active
 * car's WaypointProgressTracker progress in a RaceCar, sorts them in an ArrayList and turns the
 * player's index into the position label. EliminateCar, invoked on a timer here or after each lap
 * by JFinish, disables the last comp car or ends the race through JFinish.ApplyFinishTasks, which
 * calls back into StopUpdatePos.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Unity adds an AudioSource when this component is added, so the GetComponent call in Start finds
/// one for the countdown sounds.
/// </summary>
[RequireComponent(typeof (AudioSource))]
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Static, so it is reachable through the class; each OnEnable overwrites it with this
	/// instance's slider, and Start reads it, relying on Unity calling OnEnable first.
	/// </summary>
	public static UISlider carSoundSlider = null;
    public GameObject carSoundSliderGo;

	private AudioSource countdownAudio; 	// Our AudioSource
	public AudioClip countdownThree; 	// The three, two, one and go
	public AudioClip countdownTwo;
	public AudioClip countdownOne;
	public AudioClip countdownGo;  
    
    public GameObject slowTriggers;
	
	public UILabel countdown;
	public UILabel messages;
	public UILabel elimMessages;
    private bool HelpGUI_Enabled = false;
	private VehicleControl vehicleControl;
	/// <summary>
	/// Reset to false in OnEnable and set true only at GO in Countdown; RaceHasStarted polls it,
	/// and the M key logic reads it.
	/// </summary>
	public static bool raceStarted; // Race will not start until raceStarted == true
	private int currLoadedLevel;

	public GameObject camerasManager;

	/// <summary>
	/// Counts M key releases; ClearMessageText2 sets it back to 0 five seconds after a press, and
	/// loading the menu level also resets it.
	/// </summary>
	private int key_M_pressed;

	void OnEnable () {
		raceStarted = false;
		key_M_pressed = 0;
		carSoundSlider = carSoundSliderGo.GetComponent<UISlider>();
	}

	void Start () {
		
		countdownAudio = GetComponent<AudioSource>(); // Our AudioSource.


		// In TimeAttack, RaceHasStarted is never invoked, so positions are never polled;
		// currentPos is 1, so StopUpdatePos later shows "1 st".
		if(PlayerPrefs.GetString("raceModePref", "Race") == "TimeAttack"){
			positionCounter.text = "1/1";
			currentPos = 1;
		}
		else{
			// nrOfCars is the active CompCar-tagged objects plus the player. RaceHasStarted is
			// polled every 0.1 s after a 2 s delay until the countdown reaches GO.
			nrOfCars = CountCompCars() + 1;
			positionCounter.text = nrOfCars.ToString() + "/" + nrOfCars.ToString();
			InvokeRepeating ("RaceHasStarted", 2f, 0.1f);
		}	

		playerCar = GameObject.FindWithTag ("Player");
		waypointPT0 = playerCar.GetComponent<WaypointProgressTracker>();
		// UpdatePosition reads all eleven trackers on every call, so each compCar slot needs a car
		// with a WaypointProgressTracker.
		waypointPT1 = compCar1.GetComponent<WaypointProgressTracker>();
		waypointPT2 = compCar2.GetComponent<WaypointProgressTracker>();
		waypointPT3 = compCar3.GetComponent<WaypointProgressTracker>();
		waypointPT4 = compCar4.GetComponent<WaypointProgressTracker>();
		waypointPT5 = compCar5.GetComponent<WaypointProgressTracker>();
		waypointPT6 = compCar6.GetComponent<WaypointProgressTracker>();
		waypointPT7 = compCar7.GetComponent<WaypointProgressTracker>();
		waypointPT8 = compCar8.GetComponent<WaypointProgressTracker>();
		waypointPT9 = compCar9.GetComponent<WaypointProgressTracker>();
		waypointPT10 = compCar10.GetComponent<WaypointProgressTracker>();
		waypointPT11 = compCar11.GetComponent<WaypointProgressTracker>();

		// Cached level index; every currLoadedLevel != 1 check skips cameras, countdown, slow
		// triggers and messages in level 1, the level the M key loads.
		currLoadedLevel = Application.loadedLevel;

		//
		// Car settings from the game menu
		//
		// Car Sound Volume
		carSoundSlider.value = PlayerPrefs.GetFloat("carSoundVolume", 0.6f);
		// Mph or Kmh
		if(PlayerPrefs.GetString("carsSpeedPrefs", "Kmh") == "MPH"){
			// Only "MPH" or "Kmh" change mphSpeed; any other stored value leaves the static
			// setting as it was.
			VehicleControl.mphSpeed = true;}
		if(PlayerPrefs.GetString("carsSpeedPrefs", "Kmh") == "Kmh"){
			VehicleControl.mphSpeed = false;}
		// Automatic or manual transmission
		if(PlayerPrefs.GetString("transmissionPrefs", "Automatic") == "Automatic"){
			// Any value other than "Automatic" selects manual transmission.
			VehicleControl.CarSetting.automatic = true;}
		else{
			VehicleControl.CarSetting.automatic = false;}
		// Car Class
		carClassLabel.text = PlayerPrefs.GetString("carsClassPrefs", "D");

		// Slow triggers stay off until a while after the start
		if(currLoadedLevel != 1){
			// Deactivated here and turned back on by EnableSlowTriggers 10 s after GO.
			slowTriggers.SetActive(false);
		}

		// Cameras are activated and the countdown started
		Invoke("ActivateCameras", 1f);
		//
		// Looks for the player car until it is found,
		// then playerCarTransform can be used
		//
		InvokeRepeating ("PlayerExists", 1f, 2f);
		//
		// DistanceToCar! (with playerCarTransform)
		//
		InvokeRepeating ("DistanceToCar", 2f, 2f);
	}

	/// <summary>
	/// Reads UIPopupList.current, so it only works when called as a popup's change callback. It
	/// saves the value first, then applies it at once, with the same two-value rule used in Start.
	/// </summary>
	public void MphPrefsUpdate(){
		PlayerPrefs.SetString("carsSpeedPrefs", UIPopupList.current.value);

		if(UIPopupList.current.value == "MPH"){
			VehicleControl.mphSpeed = true;}
		if(UIPopupList.current.value == "Kmh"){
			VehicleControl.mphSpeed = false;}
	}

	public void AutomaticPrefsUpdate(){
		PlayerPrefs.SetString("transmissionPrefs", UIPopupList.current.value);
        //
        // Setting to the new setting in Popup menu, otherwise it will be 
        // the same as started in Start();
        //
        if (UIPopupList.current.value == "Automatic")
        {
            VehicleControl.CarSetting.automatic = true;
        }
        else
        {
            VehicleControl.CarSetting.automatic = false;
        }
		
	}




	/// <summary>
	/// Polled every 2 s from 1 s after Start. It cancels itself once an object tagged PlayerCoG
	/// exists. Until then playerCarTransform is unset and DistanceToCar does nothing.
	/// </summary>
	private void PlayerExists () {
		//
		// Continuous detection of playerCar
		//

		if (GameObject.FindWithTag ("PlayerCoG")) {
			playerCarTransform = GameObject.FindWithTag ("PlayerCoG").transform;
			CancelInvoke("PlayerExists");
		}
	}

	private void DistanceToCar () {
		if(playerCarTransform){
			// The audience is hidden beyond 400 units: at 450 it is deactivated, and at exactly
			// 400 it stays active.
			float dist=Vector3.Distance(playerCarTransform.position, audience.transform.position);
			if(dist>400f){
				audience.SetActive(false);
			}
			else{
				audience.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Started by ActivateCameras at 1 s, so "3" appears about 3 s after Start, GO at about 6 s,
	/// and the label clears at about 8 s.
	/// </summary>
	IEnumerator Countdown () {

		// The race will begin 
		yield return new WaitForSeconds (2f);

		countdown.text = "3";
		countdownAudio.PlayOneShot(countdownThree, 0.7f);
		yield return new WaitForSeconds (1f);

		countdown.text = "2";
		countdownAudio.PlayOneShot(countdownTwo, 0.7f);
		yield return new WaitForSeconds (1f);

		countdown.text = "1";
		countdownAudio.PlayOneShot(countdownOne, 0.7f);
		yield return new WaitForSeconds (1f);

		countdown.text = "GO !";
		countdownAudio.PlayOneShot(countdownGo, 0.7f);
		// Setting this releases RaceHasStarted's polling within 0.1 s, which starts position
		// updates and timed elimination.
		raceStarted = true;

		if(currLoadedLevel != 1){
			StartCoroutine(EnableSlowTriggers());
		}

		// The component is fetched by name and cast with as, so a missing VehicleControl gives
		// null, which the next check skips.
		vehicleControl = GameObject.FindWithTag ("Player").GetComponent ("VehicleControl") as VehicleControl;
		
		if(vehicleControl != null){
			vehicleControl.PlaySkidSound();
		}

		yield return new WaitForSeconds (2f);
		countdown.text = string.Empty;
	}

	IEnumerator EnableSlowTriggers(){
		yield return new WaitForSeconds (10f);
		slowTriggers.SetActive(true);
	}

	public void ActivateCameras(){

		// In level 1 neither the cameras nor the countdown start, so raceStarted stays false
		// there.
		if(currLoadedLevel != 1){
			camerasManager.SetActive(true);
			StartCoroutine(Countdown());
		}
	}

	/// <summary>
	/// Runs once after GO: TimedElimOptions is called, position updates begin 5 s later at 0.3 s
	/// intervals, and the poll cancels itself so none of this repeats.
	/// </summary>
	private void RaceHasStarted(){
		if(raceStarted){
			TimedElimOptions();
			InvokeRepeating ("UpdatePosition", 5f, 0.3f);
			CancelInvoke("RaceHasStarted");
		}
	}

	private void TimedElimOptions(){
		//
		// Make a nice message ANNONCING FIRST TIMED ELIMINATION !
		//
		if(PlayerPrefs.GetString("raceModePref", "Race") == "Elimination" && PlayerPrefs.GetString("elimModePref", "EveryLapElim") == "TimedElim"){
			// The first elimination comes at 90 s, then one every timedElimTime + 10 s, which is
			// 60 s with the default 50.
			InvokeRepeating("EliminateCar", 90f, (timedElimTime + 10f));
			elimMessages.text = "First elimination in 90 seconds !";
			StartCoroutine (ClearMessageTextFirst());
		}
	} 

	#region PositionCounter

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so comp cars disabled by EliminateCar
	/// drop out of this count.
	/// </summary>
	public int CountCompCars(){
		compCars = GameObject.FindGameObjectsWithTag("CompCar");
		return compCars.Length;
	}


	public void UpdatePosition(){

		PlayerFloat = waypointPT0.progressDistance;
		compCar1Float = waypointPT1.progressDistance;
		compCar2Float = waypointPT2.progressDistance;
		compCar3Float = waypointPT3.progressDistance;
		compCar4Float = waypointPT4.progressDistance;
		compCar5Float = waypointPT5.progressDistance; 
		compCar6Float = waypointPT6.progressDistance; 
		compCar7Float = waypointPT7.progressDistance; 
		compCar8Float = waypointPT8.progressDistance; 
		compCar9Float = waypointPT9.progressDistance; 
		compCar10Float = waypointPT10.progressDistance; 
		compCar11Float = waypointPT11.progressDistance; 


		// The list and RaceCar objects are rebuilt on every call from the current progress
		// distances.
		myArrayList = new ArrayList ();
		
		myPlayer = new RaceCar (PlayerFloat, "Player");
		mycompCar1 = new RaceCar (compCar1Float, "compCar1");
		mycompCar2 = new RaceCar (compCar2Float, "compCar2");
		mycompCar3 = new RaceCar (compCar3Float, "compCar3");
		mycompCar4 = new RaceCar (compCar4Float, "compCar4");
		mycompCar5 = new RaceCar (compCar5Float, "compCar5");
		mycompCar6 = new RaceCar (compCar6Float, "compCar6");
		mycompCar7 = new RaceCar (compCar7Float, "compCar7");
		mycompCar8 = new RaceCar (compCar8Float, "compCar8");
		mycompCar9 = new RaceCar (compCar9Float, "compCar9");
		mycompCar10 = new RaceCar (compCar10Float, "compCar10");
		mycompCar11 = new RaceCar (compCar11Float, "compCar11");
		myArrayList.Add (myPlayer);

		// Only cars still in the race are ranked
		if(compCar1.activeInHierarchy){
			myArrayList.Add (mycompCar1);
		}
		if(compCar2.activeInHierarchy){
			myArrayList.Add (mycompCar2);
		}
		if(compCar3.activeInHierarchy){
			myArrayList.Add (mycompCar3);
		}
		if(compCar4.activeInHierarchy){
			myArrayList.Add (mycompCar4);
		}
		if(compCar5.activeInHierarchy){
			myArrayList.Add (mycompCar5);
		}
		if(compCar6.activeInHierarchy){
			myArrayList.Add (mycompCar6);
		}
		if(compCar7.activeInHierarchy){
			myArrayList.Add (mycompCar7);
		}
		if(compCar8.activeInHierarchy){
			myArrayList.Add (mycompCar8);
		}
		if(compCar9.activeInHierarchy){
			myArrayList.Add (mycompCar9);
		}
		if(compCar10.activeInHierarchy){
			myArrayList.Add (mycompCar10);
		}
		if(compCar11.activeInHierarchy){
			myArrayList.Add (mycompCar11);
		}
		
		// ArrayList.Sort uses the elements' IComparable ordering. The code below treats the last
		// index as first place and index 0 as last place.
		myArrayList.Sort ();
		myArrayListCount = myArrayList.Count;
		
		
		PlayerIndex = myArrayList.IndexOf(myPlayer);
		compCar1Index = myArrayList.IndexOf(mycompCar1);
		compCar2Index = myArrayList.IndexOf(mycompCar2);
		compCar3Index = myArrayList.IndexOf(mycompCar3);
		compCar4Index = myArrayList.IndexOf(mycompCar4);
		compCar5Index = myArrayList.IndexOf(mycompCar5);
		compCar6Index = myArrayList.IndexOf(mycompCar6);
		compCar7Index = myArrayList.IndexOf(mycompCar7);
		compCar8Index = myArrayList.IndexOf(mycompCar8);
		compCar9Index = myArrayList.IndexOf(mycompCar9);
		compCar10Index = myArrayList.IndexOf(mycompCar10);
		compCar11Index = myArrayList.IndexOf(mycompCar11);
		
		// Checking how far the Car has come...
		if(PlayerIndex == myArrayListCount-1){
			currentPos = 1;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-2){
			currentPos = 2;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-3){
			currentPos = 3;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-4){
			currentPos = 4;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-5){
			currentPos = 5;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-6){
			currentPos = 6;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-7){
			currentPos = 7;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-8){
			currentPos = 8;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-9){
			currentPos = 9;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-10){
			currentPos = 10;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-11){
			currentPos = 11;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
		else if (PlayerIndex == myArrayListCount-12){
			currentPos = 12;
			positionCounter.text = currentPos + "/" + myArrayListCount;
		}
	}


	/// <summary>
	/// Uses the indexes stored by the last UpdatePosition, up to 0.3 s old. If the player is at
	/// index 0 while comp cars remain, the player is out and the race finishes. Otherwise the first
	/// active comp car at index 0 is disabled.
	/// </summary>
	public void EliminateCar(){

		nrOfCars = CountCompCars()+1;

		// Player is last while other cars are left: player is eliminated
		if(PlayerIndex == 0 && nrOfCars > 1){
			elimMessages.text = "You were eliminated!";
			finish.ApplyFinishTasks();
			race_finished = true;
			CancelInvoke("EliminateCar");
		}
		// Otherwise the last comp car is eliminated
		else if (compCar1.activeInHierarchy && compCar1Index == 0){
			compCar1.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar2.activeInHierarchy && compCar2Index == 0){
			compCar2.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar3.activeInHierarchy && compCar3Index == 0){
			compCar3.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar4.activeInHierarchy && compCar4Index == 0){
			compCar4.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar5.activeInHierarchy && compCar5Index == 0){
			compCar5.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar6.activeInHierarchy && compCar6Index == 0){
			compCar6.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar7.activeInHierarchy && compCar7Index == 0){
			compCar7.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar8.activeInHierarchy && compCar8Index == 0){
			compCar8.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar9.activeInHierarchy && compCar9Index == 0){
			compCar9.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar10.activeInHierarchy && compCar10Index == 0){
			compCar10.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}
		else if (compCar11.activeInHierarchy && compCar11Index == 0){
			compCar11.SetActive(false);
			elimMessages.text = "Comp Car was eliminated!";
		}

		// Count compCars again !!!
		nrOfCars = CountCompCars()+1;
		
		// Stop while only Player is left
		if(nrOfCars == 1 && PlayerPrefs.GetString("elimModePref", "EveryLapElim") == "TimedElim" && !race_finished){
			finish.ApplyFinishTasks();
			race_finished = true;
			CancelInvoke("EliminateCar");
		}
		
		StartCoroutine (ClearMessageText());
	}

	
	/// <summary>
	/// Timeline: the elimination message clears at 10 s, the next-elimination notice shows at 11 s
	/// if cars remain, and it clears at 16 s.
	/// </summary>
	IEnumerator ClearMessageText(){
		yield return new WaitForSeconds(10f);
		elimMessages.text = string.Empty;

		yield return new WaitForSeconds(1f);

        // Announce the next elimination only while other cars are left
        nrOfCars = CountCompCars() + 1;

		if(nrOfCars > 1 && PlayerPrefs.GetString("elimModePref", "EveryLapElim") == "TimedElim" && !race_finished){
			elimMessages.text = "Next elimination in " + timedElimTime.ToString() + " seconds";
		}
		
		yield return new WaitForSeconds(5f);
		elimMessages.text = string.Empty;
	}

	IEnumerator ClearMessageTextFirst(){
		yield return new WaitForSeconds(10f);
		elimMessages.text = string.Empty;
	}

	/// <summary>
	/// Called by JFinish.ApplyFinishTasks. It turns the last computed currentPos into an ordinal
	/// label and cancels UpdatePosition, so the place stays fixed. Values outside 1 to 12 leave the
	/// label unchanged.
	/// </summary>
	public void StopUpdatePos(){
		// Final placeLabel is shown in Finish.cs
		if(currentPos == 1){
			placeLabel.text = "1 st";
		}
		else if(currentPos == 2){
			placeLabel.text = "2 nd";
		}
		else if(currentPos == 3){
			placeLabel.text = "3 rd";
		}
		else if(currentPos == 4){
			placeLabel.text = "4 th";
		}
		else if(currentPos == 5){
			placeLabel.text = "5 th";
		}
		else if(currentPos == 6){
			placeLabel.text = "6 th";
		}
		else if(currentPos == 7){
			placeLabel.text = "7 th";
		}
		else if(currentPos == 8){
			placeLabel.text = "8 th";
		}
		else if(currentPos == 9){
			placeLabel.text = "9 th";
		}
		else if(currentPos == 10){
			placeLabel.text = "10 th";
		}
		else if(currentPos == 11){
			placeLabel.text = "11 th";
		}
		else if(currentPos == 12){
			placeLabel.text = "12 th";
		}

		CancelInvoke("UpdatePosition");
	}
	#endregion

	/// <summary>
	/// Keyboard shortcuts are checked every frame: restart, return to level 1, and deleting all
	/// preferences.
	/// </summary>
	void Update(){
		//
		// Restart level after "left ctrl + left alt + x"
		//
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyUp(KeyCode.X)){
			RestartLevel();
		}
		//

		//
		// Key M: before the race has started the menu level is loaded at once,
		// while the race is on M has to be pressed twice
		//
		if(Input.GetKeyUp(KeyCode.M)){
			// Before GO, one press loads level 1 at once. During the race, the first press shows a
			// prompt and a second press within 5 s loads it, because ClearMessageText2 zeroes the
			// count after 5 s. In level 1 raceStarted stays false, so a single press reloads it.
			key_M_pressed++;

			if(raceStarted && currLoadedLevel != 1){
				messages.text = "Press M again to go to Menu Level";
			}

			if(currLoadedLevel != 1){
				StartCoroutine(ClearMessageText2());
			}

			if(key_M_pressed > 0 && !raceStarted){
				key_M_pressed = 0;

				Application.LoadLevel(1);
			}
			else if(key_M_pressed > 1 && raceStarted){
				key_M_pressed = 0;

				Application.LoadLevel(1);
			}
		}

		//
		// Deleting all Preferences
		//
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.F12)){
			//
			// Deleting all Preferences
			//
			PlayerPrefs.DeleteAll();
		}
	}

	//
	// Car Sound Volume
	//
	public void CarSoundUpdate(){
		// PlayerPrefs save
		PlayerPrefs.SetFloat("carSoundVolume", carSoundSlider.value);
	}

	//
	// Restart level after "left ctrl + left alt + x"
	//
	public void RestartLevel(){
		// Reloads the index cached in Start, which is the scene that is currently running.
		Application.LoadLevel(currLoadedLevel);
	}
	
	/// <summary>
	/// Each M press starts one of these, so a press made more than 5 s after the first one counts
	/// as a first press again.
	/// </summary>
	IEnumerator ClearMessageText2(){
		yield return new WaitForSeconds(5f);
		messages.text = string.Empty;
		key_M_pressed = 0;
	}

	#region Globals

	// floats

	private float PlayerFloat;
	private float compCar1Float;
	private float compCar2Float;
	private float compCar3Float;
	private float compCar4Float;
	private float compCar5Float;
	private float compCar6Float;
	private float compCar7Float;
	private float compCar8Float;
	private float compCar9Float;
	private float compCar10Float;
	private float compCar11Float;
	// int
	private int PlayerIndex;
	private int compCar1Index;
	private int compCar2Index;
	private int compCar3Index;
	private int compCar4Index;
	private int compCar5Index;	
	private int compCar6Index;	
	private int compCar7Index;	
	private int compCar8Index;	
	private int compCar9Index;	
	private int compCar10Index;	
	private int compCar11Index;	
	/// <summary>
	/// Stays 12 if UpdatePosition never ran before the finish, so StopUpdatePos would then show "12
	/// th".
	/// </summary>
	private int currentPos = 12;
	private ArrayList myArrayList;
	/// <summary>
	/// Includes the player, so 1 means only the player is left.
	/// </summary>
	private int nrOfCars;
	private GameObject[] compCars;

	public UILabel positionCounter;
	public UILabel carClassLabel;
	public UILabel placeLabel;

	public JFinish finish;

	/// <summary>
	/// Toggled by DistanceToCar depending on how far away the player car is.
	/// </summary>
	public GameObject audience;
	//
	// The player car's center of gravity is used as its position
	//
	public Transform playerCarTransform;

    // GameObjects
		public GameObject playerCar;
		/// <summary>
		/// Fixed slots matched by number to waypointPT1 through waypointPT11 and to the RaceCar
		/// names used in UpdatePosition.
		/// </summary>
		public GameObject compCar1;
		public GameObject compCar2;
		public GameObject compCar3;
		public GameObject compCar4;	
		public GameObject compCar5;
		public GameObject compCar6;
		public GameObject compCar7;
		public GameObject compCar8;
		public GameObject compCar9;
		public GameObject compCar10;
		public GameObject compCar11;


	//
	WaypointProgressTracker waypointPT0;
	WaypointProgressTracker waypointPT1;
	WaypointProgressTracker waypointPT2;
	WaypointProgressTracker waypointPT3;
	WaypointProgressTracker waypointPT4;
	WaypointProgressTracker waypointPT5;
	WaypointProgressTracker waypointPT6;
	WaypointProgressTracker waypointPT7;
	WaypointProgressTracker waypointPT8;
	WaypointProgressTracker waypointPT9;
	WaypointProgressTracker waypointPT10;
	WaypointProgressTracker waypointPT11;
	RaceCar myPlayer;
	RaceCar mycompCar1;
	RaceCar mycompCar2;
	RaceCar mycompCar3;
	RaceCar mycompCar4;
	RaceCar mycompCar5;
	RaceCar mycompCar6;
	RaceCar mycompCar7;
	RaceCar mycompCar8;
	RaceCar mycompCar9;
	RaceCar mycompCar10;
	RaceCar mycompCar11;
	private int myArrayListCount;
	#endregion

	/// <summary>
	/// Set when elimination ends the race, so the timed finish check does not call ApplyFinishTasks
	/// again.
	/// </summary>
	private bool race_finished;
	/// <summary>
	/// Seconds used in the "Next elimination" message; the invoke interval adds 10 s to it.
	/// </summary>
	private float timedElimTime = 50f;
}
