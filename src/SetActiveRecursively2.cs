using UnityEngine;

public class SetActiveRecursively2 {

	// Sets the object and every child below it to the given state.
	public static void SetGoActiveRecursively(GameObject go, bool state)
	{
		go.SetActive(state);
		foreach(Transform child in go.transform)
		{
			SetGoActiveRecursively(child.gameObject, state);
		}
	}
}
