/*
 * Persists car-selection menu settings in PlayerPrefs. UI callbacks store the speed-unit popup
 * choice, the transmission popup choice and the car sound slider value, and Start sets the slider
 * from the saved volume (0.6 if none is saved). Update watches two key chords: one reloads the
 * scene recorded at Start, and the other deletes every saved preference.
 */
using UnityEngine;

public class CarSelectionManager : MonoBehaviour
{
	public  GameObject carSoundSliderGo;
	public static UISlider carSoundSlider;

	bool HelpGUI_Enabled = false;

	int currLoadedLevel;

	void Start()
	{
		currLoadedLevel = Application.loadedLevel;
		
		carSoundSlider = carSoundSliderGo.GetComponent<UISlider>();
		
		carSoundSlider.value = PlayerPrefs.GetFloat("carSoundVolume",0.6f);
	}

	public void MphPrefsUpdate(){
		// UIPopupList.current is the popup whose change fired this callback, so this method only
		// works when it is wired to a popup's change event.
		PlayerPrefs.SetString("carsSpeedPrefs", UIPopupList.current.value);
	}
	
	public void AutomaticPrefsUpdate(){
		PlayerPrefs.SetString("transmissionPrefs", UIPopupList.current.value);
	}

	void Update()
	{
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyUp(KeyCode.X)){
			RestartLevel();}
		
		if(Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.F12)){
			PlayerPrefs.DeleteAll();}
	}

	public void CarSoundUpdate(){
		PlayerPrefs.SetFloat("carSoundVolume", carSoundSlider.value);
	}
	
	public void RestartLevel(){
		Application.LoadLevel(currLoadedLevel);
	}
}
