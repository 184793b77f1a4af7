/*
 * Public handlers for NGUI buttons that fade the race-finish menu and game-options panel with
 * TweenAlpha, reload or leave the scene, or open web pages. Update also lets the O key toggle the
 * options panel.
 */
using UnityEngine;

public class NGUIButtonMethods2 : MonoBehaviour {

	
	public GameObject gameOptions;
	UIWidget gameOptionsWidget;
	
	public GameObject raceFinishMenu;
		
void Awake (){
	// gameOptions must carry a UIWidget, because Update reads its alpha.
	gameOptionsWidget = gameOptions.GetComponent<UIWidget>();
	
}

	
public void  LoadCarSelectMenu (){

TweenAlpha.Begin(raceFinishMenu, .1f, 0f);
Application.LoadLevel(1);
}
	
public void  ShowGameOptionsWidget (){
	TweenAlpha.Begin(gameOptions, .2f, 1f);
TweenAlpha.Begin(raceFinishMenu, .1f, 0f);
}

public void  RestartLoadedLevel (){
			TweenAlpha.Begin(raceFinishMenu, 0f, 0f);
			Application.LoadLevel(Application.loadedLevel);
}

public void GoToSeldeliaGames (){

			Application.OpenURL("http://www.racegames.example/");

}
public void GoToDownloadGame (){

			Application.OpenURL("http://www.racegames.example/download/");

}

public void Y8LogoClick() {
	Zendevex.I.Y8LogoClicked ();
}
	
public void  CloseGameOptions (){

TweenAlpha.Begin(gameOptions, .1f, 0f);

}

public void  CloseRaceFinishMenu (){

TweenAlpha.Begin(raceFinishMenu, .1f, 0f);

}
	
void  Update (){
		
		if(Input.GetKeyUp(KeyCode.O))
		    		{
						// Any nonzero alpha, even partway through a fade, counts as shown, so the
						// panel fades out.
						if(gameOptionsWidget.alpha == 0)
						{
							TweenAlpha.Begin(gameOptions, .2f, 1f);
						}
						else
						{
							TweenAlpha.Begin(gameOptions, .1f, 0f);
						}
		    		}
		
		
	}



}
