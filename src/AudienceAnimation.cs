/*
 * Plays a random spectator clip on a repeating timer; start delay and interval are drawn per
 * instance, so spectators animate out of sync.
 */
using UnityEngine;

public class AudienceAnimation : MonoBehaviour {

	Animation anim;
	string[] animationClips;
	float repeatStart;
	int repeatFreq;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
		// Repeated names weight the draw: "applause" fills three of eight slots.
		animationClips = new string[8]{"applause","applause","applause2","celebration","celebration2","celebration3","applause","applause2"};
		repeatStart = Random.Range (0.1f, 4f);
		repeatFreq = Random.Range(4, 10);
		InvokeRepeating("PlayAnimationRandom",repeatStart,repeatFreq);
	}
	
	void PlayAnimationRandom()
	{
		anim.Play(animationClips[Random.Range(0,animationClips.Length)]);
	}
}
