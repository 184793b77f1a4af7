/*
 * Chooses which sound and crash pair runs on this object: on Flash Player it enables the Flash
 * variants, and on other platforms SoundController and CrashController. It only enables
 * components, so the pair not chosen keeps whatever enabled state it already had. The chosen pair
 * must be on this object, or the enable throws.
 */
using UnityEngine;

public class SoundScriptsManager : MonoBehaviour
{
	SoundController soundController;
	CrashController crashController;

	SoundControllerFlash soundControllerFlash;
	CrashControllerFlash crashControllerFlash;

	void Start()
	{
		soundController = gameObject.GetComponent("SoundController") as SoundController;
		crashController = gameObject.GetComponent("CrashController") as CrashController;

		soundControllerFlash = gameObject.GetComponent("SoundControllerFlash") as SoundControllerFlash;
		crashControllerFlash = gameObject.GetComponent("CrashControllerFlash") as CrashControllerFlash;

		if(Application.platform == RuntimePlatform.FlashPlayer){
			soundControllerFlash.enabled = true;
			crashControllerFlash.enabled = true;
		}
		else{
			soundController.enabled = true;
			crashController.enabled = true;
		}
	}
}
