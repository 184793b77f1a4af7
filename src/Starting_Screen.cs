using UnityEngine;

public class Starting_Screen : MonoBehaviour {
	
	public GameObject progressBarGo;
	private UIProgressBar progressBar;
	public GameObject playButton;
	private bool canActivatePlayButton;

	// Use this for initialization
	void Awake()
	{
		progressBar = progressBarGo.GetComponent<UIProgressBar>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//store our progress in the Property Bar

		if(Application.GetStreamProgressForLevel(1) == 1)
		{
			// After streaming completes, the bar keeps creeping up by 0.012 each frame.
			progressBar.value += 0.012f;
		}
		else
		{
			progressBar.value = Application.GetStreamProgressForLevel(1);
		}

		// The flag makes sure the 4s delayed button reveal is scheduled only once.
		if(Application.CanStreamedLevelBeLoaded(1) && !canActivatePlayButton)
		{
			canActivatePlayButton = true;
			Invoke ("ShowPlayButton", 4f);
		}
	}

	private void ShowPlayButton()
	{
		progressBarGo.SetActive(false);
		playButton.SetActive(true); 
	}
}
