/*
 * Gives an obstacle a push when it is hit by an easy enemy or by the player box. The push is
 * applied as momentum that decays over time, and the hitter loses a quarter of its speed.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CollisionHelper : MonoBehaviour
{
    public float daempfer;

    public Vector3 momentum;

    public GameObject playerOne;

    public CollisionHelper()
    {
        // Divisor for the entry momentum. Larger values weaken the push.
        daempfer = 1;
        momentum = new Vector3(0, 0, 0);
    }

    public void Start()
    {
        // The collision box is matched by identity, but the speed is read from the object named
        // PlaneNew.
        playerOne = GameObject.Find("PlaneNewBox");
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!RuntimeServices.EqualityOperator(other.GetComponent("EnemyThirdEasy"), null))
        {
            // Momentum is (speed / 3 + 0.2) along the hitter's forward axis, divided by daempfer.
            // For example, speed 3 with forward (0,0,1) gives (0,0,1.2). The y component is then
            // zeroed so the push stays horizontal.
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
            momentum = (Vector3)RuntimeServices.InvokeBinaryOperator("op_Division",
                RuntimeServices.InvokeBinaryOperator("op_Addition",
                    RuntimeServices.InvokeBinaryOperator("op_Multiply",
                        RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed"), 3),
                        plane.transform.forward), plane.transform.forward * 0.2f), daempfer);
            momentum.y = 0;
            RuntimeServices.SetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed", RuntimeServices.InvokeBinaryOperator("op_Multiply",
                RuntimeServices.GetProperty(plane.GetComponent("PlanebewegungRev"), "myspeed"), 0.75f));
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag != "spawner")
        {
            // For as long as any non-spawner overlaps, the object steps 0.2 units directly away
            // from it in the x/z plane each call.
            transform.position =
                transform.position - new Vector3(other.transform.position.x - transform.position.x, 0, other.transform.position.z - transform.position.z)
                    .normalized / 5f;
        }
    }

    public void FixedUpdate()
    {
        // Moves by twice the momentum each step, then keeps 96% of it, so the push dies away
        // geometrically.
        transform.position = transform.position + momentum * 2f;
        momentum *= 0.96f;
    }

    public void Main()
    {
    }
}
