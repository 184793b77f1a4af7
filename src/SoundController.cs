/*
 * Drives a car's engine, wind, skid and crash audio from its rigidbody speed and wheel slip. Start
 * builds looping sources, and a coroutine switches wind and skid on 0.1 s later. Update recomputes
 * pitch and volumes every frame from speed divided by 80. Crash, started by CrashController, picks
 * clips and volumes from bands of its factor and counts itself as active for the longer crash
 * clip's length, which caps bursts of collisions.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(CarController2))]
public class SoundController : MonoBehaviour {

    public AudioClip engine;
    AudioSource engineSource;
    AudioSource skidSource;
    public AudioClip wind;
    public AudioClip crashLowSpeedSound;
    public AudioClip crashHighSpeedSound;
    public AudioClip skidSound;
    float windVolume = 1.0f;
    AudioSource windAudio;
    AudioSource skidAudio;
    AudioSource carAudio;
    float carMaxSpeed = 80.0f;
    float crashTime = 0.2f;
    int oneShotLimit = 8;
    int crashesStarted;
    int gearShiftsStarted;
    CarController2 car;


    /// <summary>
    /// Places the clip on a child object at the car's origin, looping and already playing at zero
    /// volume, so that Update only has to raise its volume and pitch.
    /// </summary>
    AudioSource CreateAudioSource ( AudioClip clip  )
    {
        var gameObject = new GameObject ("audio");
        gameObject.transform.parent = transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localRotation = Quaternion.identity;
        gameObject.AddComponent (typeof (AudioSource));
        gameObject.audio.clip = clip;
        gameObject.audio.loop = true;
        gameObject.audio.volume = 0.0f;
        gameObject.audio.Play ();
        return gameObject.audio;
    }

    void Start()
    {
        engineSource = CreateAudioSource( engine );

        car = GetComponent (typeof(CarController2)) as CarController2;
        // Sets the wind ceiling to 0.4; Update scales wind toward this value by speed.
        windVolume *= 0.4f;
        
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

        // Replaces the 0.2 s default, so each crash slot is held for as long as the longer crash
        // clip lasts.
        crashTime = Mathf.Max(crashLowSpeedSound.length, crashHighSpeedSound.length);
        StartCoroutine(EnableAudioSources());
    }

    IEnumerator EnableAudioSources()
    {
        // Wind and skid were created disabled but with playOnAwake set, so enabling them here
        // starts their playback.
        yield return new WaitForSeconds(0.1f);
        windAudio.enabled = true;
        skidAudio.enabled = true;
    }

    void Update()
    {
        var velocity = car.rigidbody.velocity.magnitude;
        // The factor is 1 at 80 speed units and is not clamped. At 40 it is 0.5, which gives pitch
        // 0.5+0.3*0.5 = 0.65, engine volume 0.7 and wind Lerp(0, 0.4, 0.05) = 0.02.
        float factor = velocity/carMaxSpeed;
     
        engineSource.pitch = 0.5f + 0.3f * factor;        
        engineSource.volume = 0.6f + 0.2f * factor;
        windAudio.volume = Mathf.Lerp(0,windVolume,factor*0.1f);
        Skid (true, car.slipVelo);
    }

    void Skid(bool play, float volumeFactor){
	    if(!skidAudio){return;}
    	if(play){
	    	// Volume stays 0 until |slipVelo| passes 12.5 (0.04*12.5 = 0.5) and reaches full
	    	// volume at 37.5.
	    	skidAudio.volume = Mathf.Clamp01(Mathf.Abs(car.slipVelo)*0.04f-0.5f);
	    }else{
	    	skidAudio.volume = 0;
	    }
    }

    public IEnumerator Crash ( float volumeFactor  )
    {
	    // Skips the crash when more than three are already active, or when active crashes plus
	    // gear shifts exceed eight.
	    if( crashesStarted > 3 || OneShotLimitReached()){yield break;}
        // Below 0.1 no clip plays. For example, 0.18 plays the low clip at (0.2+0.18)*0.5 = 0.19,
        // while 0.5 plays the low clip at 0.55 plus the high clip at (0.5*0.5)*0.2 = 0.05.
        if (volumeFactor >= 0.1f && volumeFactor < 0.2f)
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0.2f+volumeFactor)*0.5f));
        else if (volumeFactor >= 0.2f && volumeFactor < 0.4f)
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0.4f+volumeFactor)*0.5f));
        else if (volumeFactor >= 0.4f && volumeFactor < 0.6f)
        {
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0.6f+volumeFactor)*0.5f));
            carAudio.PlayOneShot (crashHighSpeedSound, Mathf.Clamp01((0f+volumeFactor*0.5f)*0.2f));
        }
        else if (volumeFactor >= 0.6f && volumeFactor < 0.9f)
        {
            carAudio.PlayOneShot (crashLowSpeedSound, Mathf.Clamp01((0.8f+volumeFactor)*0.5f));
            carAudio.PlayOneShot (crashHighSpeedSound, Mathf.Clamp01((0.1f+volumeFactor*0.5f)*0.4f));
        }
        else if (volumeFactor >= 0.9f)
            carAudio.PlayOneShot (crashHighSpeedSound, Mathf.Clamp01((0.4f+volumeFactor*0.5f)*0.5f));
        // The counter rises even when no band matched, and it drops only after crashTime, so each
        // call holds a slot for the clip length.
        crashesStarted ++;
    	yield return new WaitForSeconds (crashTime);
        crashesStarted --;
    }
    
    bool OneShotLimitReached(){
	    return crashesStarted+gearShiftsStarted>oneShotLimit;
    }
}
