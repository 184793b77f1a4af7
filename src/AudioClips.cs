/*
 * Holds an inspector-filled array of audio clips and defines no behaviour.
 */
using UnityEngine;

public class AudioClips : MonoBehaviour {

	public AudioClip[] audioclips;
	
}
