/*
 * Adds a speed-squared force along this object's up axis, at its position, to the nearest
 * rigidbody on it or above it in the hierarchy. With the default coefficient of -0.5 this pushes
 * down: 10 m/s gives -0.5*100 = -50.
 */
using UnityEngine;

public class Wing : MonoBehaviour
{
    Rigidbody body;
    public float liftCoefficient = -0.5f;

    void Start()
    {
        var tf = transform;
        // Walks up through the parents until one has a rigidbody; if none does, body stays null
        // and Update does nothing.
        while (tf != null && tf.rigidbody == null)
            tf = tf.parent;
        if (tf != null)
            body = tf.rigidbody;
    }

    void Update()
    {
        if (body != null)
        {
            var liftForce = liftCoefficient * body.velocity.sqrMagnitude;
            body.AddForceAtPosition(liftForce * transform.up, transform.position);
        }
    }
}
