/*
 * Holds an inspector-filled array of player car transforms and defines no behaviour.
 */
using UnityEngine;

public class PlayerCars : MonoBehaviour {

	public Transform[] playerCars;
	
}
