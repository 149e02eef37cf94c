/*
 * Moves a turret bullet 4 units per physics step along its local z axis and removes it once it is
 * more than the square root of 20000 (about 141 units) from the player. Hitting an enemy or
 * eelminer spawns an explosion and removes it. Hitting a player also subtracts 10 from the plane's
 * health.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletskriptTurret : MonoBehaviour
{
    public GameObject explosion;

    public GameObject playerOne;

    public void Start()
    {
        playerOne = GameObject.Find("PlaneNew");
    }

    public void FixedUpdate()
    {
        if (playerOne == null)
        {
            playerOne = GameObject.Find("PlaneNew");
        }

        transform.Translate(0, 0, 4);
        if ((transform.position - playerOne.transform.position).sqrMagnitude > 20000)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "enemy")
        {
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }

        if (other.gameObject.tag == "eelminer")
        {
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(gameObject);
        }

        if (other.gameObject.tag == "player")
        {
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
            // The component is found by name, and health is read and written through late binding.
            object component = other.GetComponent("PlanebewegungRev");
            object health = Boo.Lang.Runtime.RuntimeServices.GetProperty(component, "health");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(component, "health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction",
                health, 10));
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public void Main()
    {
    }
}
