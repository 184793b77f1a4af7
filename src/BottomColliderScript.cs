/*
 * Acts as a catch zone below the track. When a root object tagged "CompCar" enters, it is switched
 * off at once. When a root tagged "Player" enters, a message goes to a UILabel and gameManager
 * restarts the level two seconds later.
 */
using UnityEngine;
using System.Collections;

public class BottomColliderScript : MonoBehaviour {
	
	public GameManager gameManager;
	public GameObject messagesGo;
	private UILabel messages;
	
	private void Awake ()
	{
		// The label is cached in Awake so the trigger handler can write to it, so messagesGo must
		// carry a UILabel.
		messages = messagesGo.GetComponent<UILabel>();
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, so the wait below delays
	/// only the restart. Roots with any other tag are ignored.
	/// </summary>
	private IEnumerator OnTriggerEnter (Collider other)
	{
		if(other.transform.root.gameObject.tag == "CompCar")
		{
			other.transform.root.gameObject.SetActive(false);
		}
		else if(other.transform.root.gameObject.tag == "Player")
		{
			messages.text = "Out of track ... Restarting level !";
			yield return new WaitForSeconds(2);
			gameManager.RestartLevel();
		}
	}
}
