/*
 * Draws a small icon button in the bottom-left corner that, like releasing F, toggles between
 * fullscreen at the desktop resolution and a windowed size. The icon shows toWin while fullscreen
 * and toFS while windowed.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour {

public Texture2D toFS;
public Texture2D toWin;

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
            // When the game starts fullscreen, widths of 680 and above become 640 and heights of
            // 520 and above become 480; smaller ones shrink by 8 and 40, so 600x500 becomes
            // 592x460.
            winx = (winx < 680)?winx-8 : 640;
            winy = (winy < 520)?winy-40: 480;
        }
    }

    void OnGUI () {
	    //toggles fullscreen with button or Keyboard shortcut
        if ( GUI.Button(new Rect(16, Screen.height-40, 34, 24),
            (Screen.fullScreen) ? toWin : toFS, GUIStyle.none) || Input.GetKeyUp(KeyCode.F)){
            if (Screen.fullScreen)
                Screen.SetResolution(winx, winy, false, refresh);
            else
                Screen.SetResolution(fsx, fsy, true, refresh);
        }
    }

}
