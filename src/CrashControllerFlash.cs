/*
 * Follows the same collision-to-volume path as CrashController but feeds SoundControllerFlash, and
 * it adds a floor so that every contact yields at least 0.3.
 */
using UnityEngine;

public class CrashControllerFlash : MonoBehaviour
{
    public SoundControllerFlash sound;
 
    void Start ()
    {
        sound = transform.root.GetComponent<SoundControllerFlash>();
    }
 
   void OnCollisionEnter(Collision collInfo)
   {
   if (enabled == true){
       if (collInfo.contacts.Length > 0)
            {
                float volumeFactor = Mathf.Clamp01(collInfo.relativeVelocity.magnitude*0.04f);
                volumeFactor *= Mathf.Clamp01(0.3f+Mathf.Abs(Vector3.Dot(collInfo.relativeVelocity.normalized,collInfo.contacts[0].normal)));
                // The result lies in 0.3..0.8. For example, a 25 m/s glancing hit with dot 0.2
                // gives 1*Clamp01(0.5) = 0.5, then 0.5*0.5+0.3 = 0.55.
                volumeFactor = volumeFactor*0.5f+0.3f;
                StartCoroutine(sound.Crash(volumeFactor)); }}}
}
