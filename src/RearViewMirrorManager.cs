/*
 * Draws the mirror frame texture at the top centre of the screen while the mirror is on. It
 * follows the same preference and B key as RearViewMirrorCam but does not write the preference.
 */
using UnityEngine;

public class RearViewMirrorManager : MonoBehaviour {

	public Texture2D RearViewMirror;

	public static bool renderMirrorTex = false;
	
	Rect mirrorTextureRect;
	
	int renderMirrorPref;
	
	
	
	void Start () 
	{
		renderMirrorPref = PlayerPrefs.GetInt("renderMirrorPref", 1); //Get the render mirror preference, if it doesn't exist set 1.
		
		if(renderMirrorPref == 1)
		{
			renderMirrorTex = true;
		}
		else
		{
			renderMirrorTex = false;
		}
	}
	
	void Update()
	{
	    if(Input.GetKeyUp(KeyCode.B))
		{
			if(renderMirrorTex == true)
			{
				renderMirrorTex = false;
			}
			else if(renderMirrorTex == false)
			{
				renderMirrorTex = true;
			}	
		}		
		
		// The rect is rebuilt each frame so it follows the resolution; at 1920x1080 it is placed
		// at x 624, y 10.8 with size 681.6 by 237.6.
		mirrorTextureRect = new Rect(Screen.width/2 - (Screen.width*0.35f)/2, Screen.height*0.01f, Screen.width*0.355f, Screen.height*0.22f);
	}

	void OnGUI()
	{
		if(renderMirrorTex)
		{
			GUI.DrawTexture(mirrorTextureRect, RearViewMirror);
		}
	}
}
