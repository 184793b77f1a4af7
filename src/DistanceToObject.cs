/*
 * Every half second, activates each AIBlobShadowController-tagged object that is close and not far
 * behind this transform, and deactivates the rest; the tagged set is gathered once in Start.
 */
using UnityEngine;

public class DistanceToObject : MonoBehaviour
{
    public GameObject[] AIblobShadowControllers;

    private Transform myTransform;

    private void Awake()
    {
        myTransform = transform;
    }

    private void Start()
    {
        AIblobShadowControllers = GameObject.FindGameObjectsWithTag("AIBlobShadowController");
        InvokeRepeating("DistanceToProjectors", 0.1f, 0.5f);
    }

    private void DistanceToProjectors()
    {

        var currentPos = myTransform.position;

        foreach(var blobShadow in AIblobShadowControllers)
        {

            var direction = blobShadow.transform.position - currentPos;

            var d = Vector3.Dot(direction, myTransform.forward);

            var dist = direction.sqrMagnitude / 100.0f;

            // Passes when the squared distance is under 3000 (about 54.8 units) and the object
            // lies less than 2.5 units behind along forward.
            if (dist < 30 && d > -2.5f)
            {
                blobShadow.SetActive(true);
            }
            else
            {
                blobShadow.SetActive(false);
            }
        }

    }

 }
