/*
 * Car audio that crossfades two looping tones by speed, an extra-low idle tone and a low driving
 * tone, instead of pitching an engine source. Start creates every looping source disabled. A
 * coroutine enables the idle tone after 0.1 s and the others 4 s later. Crash works like
 * SoundController.Crash but only sounds from 0.5 upward, while CrashControllerFlash produces
 * factors from 0.3 to 0.8.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(CarController2))]
public class SoundControllerFlash : MonoBehaviour
{

    AudioSource skidSource;
    public AudioClip extraLowTone;
    public AudioClip lowTone;
    AudioSource extraLowToneAudio;
    AudioSource lowToneAudio;
    public AudioClip wind;
    public AudioClip crashLowSpeedSound;
    public AudioClip crashHighSpeedSound;
    public AudioClip skidSound;
    float windVolume = 0.3f;
    float crashLowVolume = 0.6f;
    float crashHighVolume = 1.0f;
    AudioSource windAudio;
    AudioSource skidAudio;
    AudioSource carAudio;
    float carMaxSpeed = 80.0f;
    float crashTime = 0.2f;
    int oneShotLimit = 8;
    int crashesStarted;
    int gearShiftsStarted;
    CarController2 car;

    void Start()
    {
        car = GetComponent (typeof(CarController2)) as CarController2;

        extraLowToneAudio = gameObject.AddComponent<AudioSource>();
        extraLowToneAudio.loop = true;
        extraLowToneAudio.playOnAwake = true;
        extraLowToneAudio.clip = extraLowTone;
        extraLowToneAudio.volume = 0.4f;
        extraLowToneAudio.enabled = false;

        lowToneAudio = gameObject.AddComponent<AudioSource>();
        lowToneAudio.loop = true;
        lowToneAudio.playOnAwake = true;
        lowToneAudio.clip = lowTone;
        lowToneAudio.volume = 0.4f;
        lowToneAudio.enabled = false;

        windAudio = gameObject.AddComponent<AudioSource>();
        windAudio.loop = true;
        windAudio.playOnAwake = true;
        windAudio.clip = wind;
        windAudio.volume = windVolume;
        windAudio.enabled = false;
    
        skidAudio = gameObject.AddComponent<AudioSource>();
        skidAudio.loop = true;
        skidAudio.playOnAwake = true;
        skidAudio.clip = skidSound;
        skidAudio.volume = 0;
        skidAudio.enabled = false;
    
        carAudio = gameObject.AddComponent<AudioSource>();
        carAudio.loop = false;
        carAudio.playOnAwake = false;
        carAudio.Stop();

        // Each crash slot is held for as long as the longer crash clip lasts.
        crashTime = Mathf.Max(crashLowSpeedSound.length, crashHighSpeedSound.length);
	
	    StartCoroutine(EnableAudioSources());
    }

    IEnumerator EnableAudioSources()
    {
        yield return new WaitForSeconds(0.1f);
        extraLowToneAudio.enabled = true;
        // The driving tone, wind and skid stay silent for the first 4.1 s, leaving only the idle
        // tone.
        yield return new WaitForSeconds(4f);
        lowToneAudio.enabled = true;
        windAudio.enabled = true;
        skidAudio.enabled = true;
    }

    void Update()
    {
        var velocity = car.rigidbody.velocity.magnitude;
        float factor = velocity/carMaxSpeed;

        // Below factor 0.05 (speed 4), the idle tone sits between 0.05 and 0.1, and the driving
        // tone is cut to at most 2.5% of its current volume each frame, since it lerps from 0
        // toward itself. Above that the roles swap. At speed 40 the driving tone is 0.7*0.5 =
        // 0.35, and the idle tone shrinks to a quarter of its value each frame.
        if ( factor < 0.05f ){
            extraLowToneAudio.volume = Mathf.Lerp(0.05f, 0.1f, factor);
            lowToneAudio.volume = Mathf.Lerp(0, lowToneAudio.volume, factor*0.5f);}
        else if (factor >= 0.05f ){
            extraLowToneAudio.volume = Mathf.Lerp(0, extraLowToneAudio.volume, factor*0.5f);
            lowToneAudio.volume = Mathf.Lerp(0, 0.7f, factor);
        }

        // Wind only gets a tenth of the way: at factor 0.5 it is 0.3*0.05 = 0.015.
        windAudio.volume = Mathf.Lerp(0, windVolume, factor*0.1f);
        Skid (true, car.slipVelo);
    }

    void Skid(bool play, float volumeFactor){
	    if(!skidAudio){return;}
    	if(play){
	    	// Volume stays 0 until |slipVelo| passes 12.5 and reaches full volume at 37.5.
	    	skidAudio.volume = Mathf.Clamp01(Mathf.Abs(car.slipVelo)*0.04f-0.5f);
	    }else{
	    	skidAudio.volume = 0;
	    }
    }

    public IEnumerator Crash ( float volumeFactor  )
    {
	    if( crashesStarted > 3 || OneShotLimitReached()){yield break;}
        // Below 0.5 no clip plays. For example, 0.55 plays the low clip at 0.55*0.6 = 0.33, 0.75
        // plays it at 1.05*0.6 = 0.63, and 0.8 plays the high clip at (0.5+0.4)*1 = 0.9.
        if (volumeFactor >= 0.5f && volumeFactor < 0.6f)
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0+volumeFactor)*crashLowVolume));
        else if (volumeFactor >= 0.6f && volumeFactor < 0.7f)
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0.1f+volumeFactor)*crashLowVolume));
        else if (volumeFactor >= 0.7f && volumeFactor < 0.8f)
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0.3f+volumeFactor)*crashLowVolume));
        else if (volumeFactor >= 0.8)
            carAudio.PlayOneShot (crashHighSpeedSound, Mathf.Clamp01((0.5f+volumeFactor*0.5f)*crashHighVolume));
        // Counted whether or not a clip played, and released only after crashTime.
        crashesStarted ++;
    	yield return new WaitForSeconds (crashTime);
        crashesStarted --;
    }
    
    bool OneShotLimitReached(){
	    return crashesStarted+gearShiftsStarted>oneShotLimit;
    }
}
