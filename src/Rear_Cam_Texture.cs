/*
 * Mirrors the rear camera state on a UI widget through its alpha. After the race starts it reads
 * RearCameraEnabled to show (1) or hide (0) the widget, and B flips the alpha without saving it.
 */
using UnityEngine;

public class Rear_Cam_Texture : MonoBehaviour
{
	UIWidget uiWidget;

	void Start()
	{
		// The widget is fetched here, so that B toggles it before the race starts too.
		uiWidget = gameObject.GetComponent<UIWidget>();
		InvokeRepeating("IsRaceStarted",2.0f,0.2f);
	}
	
	void IsRaceStarted()
	{
		if(GameManager.raceStarted==false){return;}
		
		else if ( GameManager.raceStarted == true ){
			StartRearCamera();
			CancelInvoke();
		}
	}
	
	void StartRearCamera()
	{	
		if(PlayerPrefs.GetInt("RearCameraEnabled",0)==0){
			uiWidget.alpha = 0;
			}
		else if(PlayerPrefs.GetInt("RearCameraEnabled",0)==1){
			uiWidget.alpha = 1;
			}
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.B))
		{
			// Only an exact alpha of 0 or 1 is toggled; any other alpha set elsewhere is left as
			// it is.
			if(uiWidget.alpha == 1){
				uiWidget.alpha = 0;
			}
			
			else if(uiWidget.alpha == 0){
				uiWidget.alpha = 1;		
			}
		}
	}
}
