/*
 * Polls every 0.3 seconds, after a 0.35 second delay, for a Player-tagged object, then enables
 * this object's MiniMapOffset and stops polling and itself.
 */
using UnityEngine;

public class EnableMiniMapOffsetCsharp : MonoBehaviour {
	
	MiniMapOffset script;
	GameObject player;
	
	void Start () {
		script = gameObject.GetComponent("MiniMapOffset") as MiniMapOffset;
		InvokeRepeating("PlayerExists",0.35f,0.3f);
	}
	
	void PlayerExists () {
		player = GameObject.FindWithTag("Player");
		if (!player) {
			return;
		} 
		script.enabled = true;
		CancelInvoke();
		enabled = false;
	}
	
}
