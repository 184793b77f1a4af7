/*
 * Turns each collision into a crash volume and starts the crash coroutine of the SoundController
 * found on the car's root object.
 */
using UnityEngine;

public class CrashController : MonoBehaviour
{
    public SoundController sound;
 
    void Start ()
    {
        sound = transform.root.GetComponent<SoundController>();
    }
 
   void OnCollisionEnter(Collision collInfo)
   {
   if (enabled == true){
       if (collInfo.contacts.Length > 0)
            {
                // Speed sets the loudness and head-on hits count for more. At 10 m/s straight into
                // a surface this gives 10*0.04 = 0.4, then Clamp01(0.1+1) = 1, then *0.45 = 0.18.
                float volumeFactor = collInfo.relativeVelocity.magnitude*0.04f;
                volumeFactor *= Mathf.Clamp01(0.1f+Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized,collInfo.contacts[0].normal)));
                volumeFactor *= 0.45f;
                StartCoroutine(sound.Crash(volumeFactor)); }}}
}
