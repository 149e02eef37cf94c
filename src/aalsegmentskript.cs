/*
 * Makes MySegment trail TargetSegment. Each physics step it queues the target's position and
 * rotation, and once 100 poses are queued it applies the oldest and drops it. As a result the
 * segment repeats the target's pose from 99 steps earlier.
 */
using System;

using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[Serializable]
public class aalsegmentskript : MonoBehaviour
{
    public UnityScript.Lang.Array LocationArray;

    public GameObject MySegment;

    public UnityScript.Lang.Array RotationArray;

    public GameObject TargetSegment;

    public aalsegmentskript()
    {
        LocationArray = new UnityScript.Lang.Array(new object[0]);
        RotationArray = new UnityScript.Lang.Array(new object[0]);
    }

    public void FixedUpdate()
    {
        // Destroy is deferred to the end of the frame, so the rest of this step still runs.
        if (TargetSegment == null)
        {
            Object.Destroy(gameObject);
        }

        if (TargetSegment)
        {
            LocationArray.Push(TargetSegment.transform.position);
            RotationArray.Push(TargetSegment.transform.rotation);
        }

        if (LocationArray.length >= 100)
        {
            MySegment.transform.position = (Vector3)LocationArray[0];
            MySegment.transform.rotation = (Quaternion)RotationArray[0];
            LocationArray.Shift();
            RotationArray.Shift();
        }
    }

    public void Main()
    {
    }
}
