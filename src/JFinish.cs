using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JFinish : MonoBehaviour
{

    public GameManager gameManager;

    public GameObject raceFinishMenu;
	public GameObject MGLogoButton;
	private TweenPosition mgLogoTweenPositionScript;
	public GameObject Y8LogoButton;
	private TweenPosition Y8LogoTweenPositionScript;

	public UILabel lapNumberCounter;
	public UILabel totalTimeCounter;
	public UIWidget bestLapTimeContainer;
	public UILabel bestLapTimeLabel;

	public Rigidbody who; // The rigidbody that must pass through the gate to count for it.
	
	public int targetPort;
	[HideInInspector] public float distToTarget;
	
	public JPort[] ports;

	public static int portsLength;

	private bool raceStarted;
	private bool raceFinished;

	private float lapTime = -1f;
	private float bestLap = 1000f;
	private float totalTime = 0f;
	private int bestLapTimeInt = 0;
	private float averageLapTime;
	private int totalPoints = 0;
	private float totalPointsFloat = 0f;
	private float startTime = 0f;
	private float passTime = 0f;
	[HideInInspector] public int round = 1;
	// nr_Of_Laps
	private int nr_Of_Laps;
	private string elimModePref;
	private string raceModePref;

	// Used for Elimination
	private GameObject[] compCars;
	private int nrOfCars;

	// This one is for ScoreSubmit and BestLapSubmit etc Options
	[HideInInspector] public int currentLevel;

	void OnDisable (){
		startTime = 0;
		totalTime = 0;
		bestLap = 1000f;
		raceFinished = false;
	}

	void Start ()
	{
		for(int i = 0; i < ports.Length; i++)
		{
			JPort port = ports[i];
			port.finish = this;
			port.nr = i;
		}

		portsLength = ports.Length;
		totalTimeCounter.text = "0:00.00";
		currentLevel = Application.loadedLevel;

		raceModePref = PlayerPrefs.GetString("raceModePref", "Race");
		elimModePref = PlayerPrefs.GetString("elimModePref", "EveryLapElim");
		if(PlayerPrefs.GetString("lapsPrefs", "2") == "2"){nr_Of_Laps = 2;}
		if(PlayerPrefs.GetString("lapsPrefs", "2") == "4"){nr_Of_Laps = 4;}
		if(PlayerPrefs.GetString("lapsPrefs", "2") == "8"){nr_Of_Laps = 8;}
		if(PlayerPrefs.GetString("lapsPrefs", "2") == "10"){nr_Of_Laps = 10;}
		lapNumberCounter.text = "1/" + nr_Of_Laps.ToString();
		if(raceModePref == "Elimination" && elimModePref == "EveryLapElim"){
			// One lap for each comp car to eliminate
			nr_Of_Laps = CountCompCars();
			lapNumberCounter.text = "1/" + nr_Of_Laps;
		}
		if(raceModePref == "Elimination" && elimModePref == "TimedElim"){
			// Timed elimination ends the race, not the lap count
			nr_Of_Laps = 100;
			lapNumberCounter.text = "1/-";
		}

		//
		// Wait until the player car exists,
		// CancelInvoke at DoesPlayerExists();
		//
		InvokeRepeating ("DoesPlayerExists", 0.3f, 0.3f);

        //
        // Set to zero, then activate on OnTriggerEnter
        //
        bestLapTimeContainer.alpha = 0;

		//
		// Let me declare script references
		// this way is much better
		//
		mgLogoTweenPositionScript 	=	MGLogoButton.GetComponent<TweenPosition>();
		Y8LogoTweenPositionScript 	=	Y8LogoButton.GetComponent<TweenPosition>();
	}


	void DoesPlayerExists(){
		//
		// The rigidbody of the player car
		// is the one counted at the gate
		//
		if(InstantiatePlayerCar.playerExists){
			who = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
			CancelInvoke("DoesPlayerExists");
		}
	}


	#region Lap_Elimination

	public int CountCompCars(){
		compCars = GameObject.FindGameObjectsWithTag("CompCar");
		return compCars.Length;
	}
	#endregion Lap_Elimination

	private void ClearPorts ()
	{
		foreach(JPort port in ports)
		{
			port.passed = false;
		}
		
		targetPort = 0;
	}

	public bool PassPort(int nr)
	{
		if(!raceStarted)
		{
			return false;
		}
		
		if(targetPort == nr)
		{
			targetPort = nr + 1;
			return true;
		}
		// We can also pass if this is a preivous port ! I.e. backwards
		else if(nr < targetPort)
		{
			return true;
		}
		
		return false;	
	}
	
	public Vector3 Target ()
	{
		if(raceStarted && targetPort < ports.Length)
		{
			return ports[targetPort].transform.position;
		}
		return transform.position;
	}
	
	void OnTriggerEnter(Collider colInfo)
	{
		//
		// Object colliding is not player, or the race is over.
		//
		if(colInfo.attachedRigidbody != who || raceFinished){
			return;
		}

		if(!raceStarted)
		{
			raceStarted = true;
			startTime = Time.time;
			passTime = startTime;
		}
		else
		{
			if(targetPort >= ports.Length)
			{
				// Every lap elimination is done when a lap is completed
				if(raceModePref == "Elimination" && elimModePref == "EveryLapElim" && CountCompCars() > 0)
				{
					gameManager.EliminateCar();
				}

				ClearPorts();
				
				round ++;
				
				float currentTime = Time.time;
				totalTime = currentTime - startTime;
				lapTime = currentTime - passTime;
				passTime = currentTime;
				
				if(lapTime < bestLap)
				{
					bestLap = lapTime;
					
				}

				bestLapTimeInt = Mathf.RoundToInt(bestLap * 1000f);
				// This Int is used in ScoreSubmission
				bestLapTimeLabel.text = FormatTimeMilliSec(bestLapTimeInt);


				/*
				When elimination is timed, the number of laps is not shown
				*/
				if(raceModePref == "Elimination" && elimModePref == "TimedElim"){
					lapNumberCounter.text = round.ToString() + "/-";
				}
				else{
					lapNumberCounter.text = round.ToString() + "/" + nr_Of_Laps.ToString();
				}


				nrOfCars=CountCompCars()+1;

				if(round > nr_Of_Laps)
				{
					ApplyFinishTasks();
				}
				else
				{
					StartCoroutine(WaitAFewSeconds(10));
				}		
				
			}
		}
	}

    public void ApplyFinishTasks()
    {
        // For BestLap at Lobby panel
        raceFinished = true;
        //
        // For showing total lap count in elimination mode
        //
        if (raceModePref == "Elimination" && elimModePref == "TimedElim")
        {
            lapNumberCounter.text = round.ToString() + "/-";
        }
        else
        {
            lapNumberCounter.text = nr_Of_Laps.ToString() + "/" + nr_Of_Laps.ToString();
        }

        //
        // Final place is shown
        //
        gameManager.StopUpdatePos();


			TweenAlpha.Begin(raceFinishMenu, 0.1f, 1f);
			mgLogoTweenPositionScript.enabled 	= true;
			Y8LogoTweenPositionScript.enabled 	= true;

			SubmitScoreExampleCode();
			//
			// Enable bestLapTimeContainer properly
			//
			bestLapTimeContainer.alpha = 1;

			// Rear view mirror is no longer rendered
			RearViewMirrorCam.MyCamera.enabled = false;
			RearViewMirrorManager.renderMirrorTex = false;
        }

        void SubmitScoreExampleCode()
        {
            Zendevex.I.TimerLeaderboard = true; //this tells the script the leaderboard is timer based (smallest pos values are better)

            //check if the user is logged in and a lap was timed
            if (!Zendevex.User.LoggedIn() || bestLapTimeInt == 0)
            {
                if (currentLevel == 2) Zendevex.I.ShowLeaderboard("Race Level 1 - Normal");
                if (currentLevel == 3) Zendevex.I.ShowLeaderboard("Race Level 1 - Reverse");
                if (currentLevel == 4) Zendevex.I.ShowLeaderboard("Race Level 2 - Normal");
                if (currentLevel == 5) Zendevex.I.ShowLeaderboard("Race Level 2 - Reverse");
                if (currentLevel == 6) Zendevex.I.ShowLeaderboard("Race Level 3 - Normal");
                if (currentLevel == 7) Zendevex.I.ShowLeaderboard("Race Level 3 - Reverse");
            }
            else
            {
                if (currentLevel == 2) Zendevex.I.SubmitHighScore(bestLapTimeInt, "Race Level 1 - Normal");
                if (currentLevel == 3) Zendevex.I.SubmitHighScore(bestLapTimeInt, "Race Level 1 - Reverse");
                if (currentLevel == 4) Zendevex.I.SubmitHighScore(bestLapTimeInt, "Race Level 2 - Normal");
                if (currentLevel == 5) Zendevex.I.SubmitHighScore(bestLapTimeInt, "Race Level 2 - Reverse");
                if (currentLevel == 6) Zendevex.I.SubmitHighScore(bestLapTimeInt, "Race Level 3 - Normal");
                if (currentLevel == 7) Zendevex.I.SubmitHighScore(bestLapTimeInt, "Race Level 3 - Reverse");
            }

        
		}

        void Update()
        {
            
            totalTime = Time.time - startTime;
            if (raceStarted && !raceFinished)
            {
                totalTimeCounter.text = FormatTimeSec(totalTime);
            }
            // Left ctrl + left alt + F8 finishes the race
            if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyUp(KeyCode.F8))
            {
                ApplyFinishTasks();
            }
        }
        // Formats a time in milliseconds as m:ss.fff
        string FormatTimeMilliSec(int t)
        {
            int minutes = t % 3600000 / 60000;
            int seconds = t % 3600000 % 60000 / 1000;
            int milliSeconds = t % 1000;
            return string.Format("{0:0}:{1:00}.{2:000}", minutes, seconds, milliSeconds);
        }
        // Formats a time in seconds as m:ss.ff
        string FormatTimeSec(float t)
        {

            int minutes = (int)(t / 60f);
            int seconds = (int)(t % 60f);
            int hundredth = (int)((t * 100f) % 100f);

            return string.Format("{0:0}:{1:00}.{2:00}", minutes, seconds, hundredth);
        }

        IEnumerator WaitAFewSeconds(int seconds)
        {
            bestLapTimeContainer.alpha = 1;
            yield return new WaitForSeconds(seconds);
            bestLapTimeContainer.alpha = 0.1960784f;
        }
    }
