/*
 * Gives an airship the same hit push as the other collision helper. It adds a repulsion that
 * shoves the player box away in the x/z plane. Entry sets the repulsion to 0.4, and every overlap
 * call adds 0.3 more. FixedUpdate then decays it by 4% per step and drops it to 0 once it falls
 * below 0.1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CollisionHelperZep : MonoBehaviour
{
    public float daempfer;

    public Vector3 momentum;

    public GameObject playerOne;

    /// <summary>
    /// Strength of the push applied to the player box each step, in units per step.
    /// </summary>
    public float abstossung;

    public CollisionHelperZep()
    {
        daempfer = 1;
        momentum = new Vector3(0, 0, 0);
        abstossung = 0;
    }

    public void Start()
    {
        playerOne = GameObject.Find("PlaneNewBox");
    }

    public void FixedUpdate()
    {
        // Cuts the decaying tail to exactly 0, so the branch below stops running. Starting from
        // 0.4 with no overlap, this takes about 34 steps.
        if (abstossung < 0.1f)
        {
            abstossung = 0f;
        }

        if (abstossung != 0f)
        {
            abstossung *= 0.96f;
            // Moves the player box, not this object, directly away from this object in the x/z
            // plane.
            playerOne.transform.position = playerOne.transform.position -
                                           new Vector3(transform.position.x - playerOne.transform.position.x, 0,
                                               transform.position.z - playerOne.transform.position.z).normalized * abstossung;
        }

        transform.position = transform.position + momentum * 2f;
        momentum *= 0.96f;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!RuntimeServices.EqualityOperator(other.GetComponent("EnemyThirdEasy"), null))
        {
            momentum = (Vector3)RuntimeServices.InvokeBinaryOperator("op_Division",
                RuntimeServices.InvokeBinaryOperator("op_Addition",
                    RuntimeServices.InvokeBinaryOperator("op_Multiply",
                        RuntimeServices.InvokeBinaryOperator("op_Division",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdEasy"), "planespeed"), 3),
                        other.transform.forward), other.transform.forward * 0.2f), daempfer);
            momentum.y = 0;
            RuntimeServices.SetProperty(other.GetComponent("EnemyThirdEasy"), "planespeed", RuntimeServices.InvokeBinaryOperator("op_Multiply",
                RuntimeServices.GetProperty(other.GetComponent("EnemyThirdEasy"), "planespeed"), 0.75f));
        }

        if (other.gameObject == playerOne)
        {
            GameObject plane = GameObject.Find("PlaneNew");
            // Momentum is (speed / 3 + 0.2) along the plane's forward axis, divided by daempfer,
            // with y zeroed. The plane's speed is then cut to 75%.
            momentum = (Vector3)RuntimeServices.InvokeBinaryOperator("op_Division",
                RuntimeServices.InvokeBinaryOperator("op_Addition",
                    RuntimeServices.InvokeBinaryOperator("op_Multiply",
                        RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed"), 3),
                        plane.transform.forward), plane.transform.forward * 0.2f), daempfer);
            momentum.y = 0;
            RuntimeServices.SetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed", RuntimeServices.InvokeBinaryOperator("op_Multiply",
                RuntimeServices.GetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed"), 0.75f));
            abstossung = 0.4f;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject == playerOne)
        {
            // While the player box overlaps, the airship steps 0.2 units away from it. The
            // repulsion on the player also grows on every such call.
            transform.position =
                transform.position - new Vector3(other.transform.position.x - transform.position.x, 0, other.transform.position.z - transform.position.z)
                    .normalized / 5f;
            abstossung += 0.3f;
        }
    }

    public void Main()
    {
    }
}
