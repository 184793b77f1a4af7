/*
 * Toggles between fullscreen at the desktop resolution and a windowed size each time F is
 * released. Start records both sizes once, and the windowed size is capped at 800x600 when the
 * game starts fullscreen.
 */
using UnityEngine;

public class Fullscreen : MonoBehaviour {

int winx, winy, fsx, fsy, refresh;
 
    void Start () {
        Resolution dsk = Screen.currentResolution;
 
        //get fullscreen resolution
        fsx = dsk.width;
        fsy = dsk.height;
        refresh = dsk.refreshRate;
 
        //get config values
        winx = Screen.width;
        winy = Screen.height;
 
        //change size to window default
        if (Screen.fullScreen) {
            // For example, starting fullscreen at 1920 wide gives 800, while 640 wide gives 632.
            winx = (winx < 800)?winx-8 : 800;
            winy = (winy < 600)?winy-40: 600;
        }
    }
 
    void Update () {
        if (Input.GetKeyUp(KeyCode.F)) {
            if (Screen.fullScreen)
                Screen.SetResolution(winx, winy, false, refresh);
            else
                Screen.SetResolution(fsx, fsy, true, refresh);
        }
    }

}
