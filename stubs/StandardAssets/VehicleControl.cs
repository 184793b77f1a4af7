// Stand-in for the outside car scripts: the player's car controller (speed unit, gearbox and skid sound).
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public static bool mphSpeed;
	public AudioClip skidSound;

	public class CarSetting {
		public static bool automatic = true;
	}

	public void PlaySkidSound () {
		audio.PlayOneShot(skidSound);
	}
}
