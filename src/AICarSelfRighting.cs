/*
 * Every few seconds, a car that is nearly stopped gets lifted and re-oriented from its forward
 * direction if tilted, or moved along world Z if upright.
 */
using UnityEngine;

public class AICarSelfRighting : MonoBehaviour
{
    [SerializeField]
    private float velocityThreshold = 1f;

    public bool debug = false;

    // Start is called before the first frame update
    void Start()
    {
        // The first check runs after 10 seconds and then every 5; the string must match the method
        // name.
        InvokeRepeating("IsCarOk", 10f, 5f);
    }

    private void IsCarOk() {
        // up.y below 0.9 means tilted more than about 26 degrees; exactly 0.9 takes neither
        // branch.
        if (transform.up.y < 0.9f) {
            if(this.GetComponent<Rigidbody>().velocity.magnitude < velocityThreshold) {
                RightCar1();
            }
        }

        else if (transform.up.y > .9f) {
            if (this.GetComponent<Rigidbody>().velocity.magnitude < velocityThreshold) {
                RightCar2();
            }
        }
        if (debug) {
            Debug.Log(transform.up.y + "    " + this.GetComponent<Rigidbody>().velocity.magnitude);
        }
    }
        // commands car to right itself
    private void RightCar1() {
        transform.position += new Vector3(0, .5f, 0);
        // With only a forward vector, LookRotation uses world up, which removes roll.
        this.transform.rotation = Quaternion.LookRotation(transform.forward);

    }

    private void RightCar2() {
        // This offset is in world space, so the push follows global Z whatever the heading.
        transform.position += new Vector3(0, .1f, 3);
        this.transform.rotation = Quaternion.LookRotation(transform.forward);

    }
}
