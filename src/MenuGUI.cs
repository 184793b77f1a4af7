using UnityEngine;

 
public class MenuGUI : MonoBehaviour
{ 
    //the skin to display stuff with
    public GUISkin gameSkin;
	
	GameObject currentLevelObject;
	string currentLevelName;


	/// <summary>
	/// Needs an object tagged SceneName whose name matches the scene, since Restart reloads by that
	/// name; with no such object this throws.
	/// </summary>
	void Start (){
		currentLevelObject = GameObject.FindWithTag("SceneName");
		currentLevelName = currentLevelObject.name;
	}

    //when we want to draw on the screen
    void OnGUI()
    {
        //we change the GUI skin to our own
        GUI.skin = gameSkin;
		
		if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 - 90, 200, 40), "Menu"))
		{
			enabled = false; // icon was causing a null reference exception on autofade
            AutoFade.LoadLevelFade(1, 1.00F, 0.20F, Color.black);
		}
		if (GUI.Button(new Rect(Screen.width/2 - 100, Screen.height/2 + 46, 200, 40), "Restart"))
		{
			enabled = false; // icon was causing a null reference exception on autofade
            AutoFade.LoadLevelFade(currentLevelName, 1.00F, 0.20F, Color.black);
		}
    }
}
