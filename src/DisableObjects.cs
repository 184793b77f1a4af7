/*
 * Hides all renderers under theObject while the player's rigidbody is inside this trigger, and
 * re-enables them when it leaves. Start finds the player by tag if it is unassigned, and caches
 * the renderers that both handlers toggle.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {
    public GameObject theObject;
    public Rigidbody playerCar;

    Renderer[] renders;


    void Start() {

        if (playerCar == null && GameObject.FindWithTag("Player"))
            playerCar = GameObject.FindWithTag("Player").rigidbody;

        object[] tempRenders = theObject.transform.GetComponentsInChildren(typeof(Renderer));
        renders = new Renderer[tempRenders.Length];
        for (int i = 0; i < tempRenders.Length; i++)
            renders[i] = tempRenders[i] as Renderer;
        if (renders == null)
            renders = new Renderer[0];
    }

    void OnTriggerEnter(Collider colInfo) {
        // Only the player's rigidbody passes; if playerCar is null, colliders without a rigidbody
        // pass instead.
        if (colInfo.attachedRigidbody != playerCar)
            return;

        foreach (Renderer obj in renders)
            obj.enabled = false;

    }

    void OnTriggerExit(Collider colInfo) {
        if (colInfo.attachedRigidbody != playerCar)
            return;

        foreach (Renderer obj in renders)
            obj.enabled = true;

    }
}
