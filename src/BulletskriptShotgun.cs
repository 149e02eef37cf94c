/*
 * Moves a shotgun pellet at a random speed along its local x axis. Starting at about 31.6 units
 * from the player, it fades the body material and the trail together with the distance, and it
 * removes itself once the body is nearly transparent. On contact with an enemy, eelminer or player
 * it spawns an explosion and removes itself. A player hit also takes 10 from the plane's health.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletskriptShotgun : MonoBehaviour
{
    public GameObject explosion;

    public GameObject playerOne;

    public float myspeed;

    public void Start()
    {
        playerOne = GameObject.Find("PlaneNew");
        // Random.value lies between 0 and 1, so the speed is between 1.5 and 3.5 units per step.
        myspeed = UnityEngine.Random.value * 2 + 1.5f;
    }

    public void FixedUpdate()
    {
        if (playerOne == null)
        {
            playerOne = GameObject.Find("PlaneNew");
        }

        transform.Translate(myspeed, 0, 0);
        if ((transform.position - playerOne.transform.position).sqrMagnitude > 1000)
        {
            // The alpha falls linearly from 1 at a squared distance of 1000 to 0 at 2000. For
            // example, a squared distance of 1500 gives 0.5.
            float alpha = 1f - 0.001f * ((transform.position - playerOne.transform.position).sqrMagnitude - 1000);
            Color color = transform.Find("body").renderer.material.color;
            color.a = alpha;
            transform.Find("body").renderer.material.color = color;
            float trailAlpha = 1f - 0.001f * ((transform.position - playerOne.transform.position).sqrMagnitude - 1000);
            object trail = transform.Find("body").GetComponent("TrailRenderer");
            object trailMaterial = Boo.Lang.Runtime.RuntimeServices.GetProperty(trail, "material");
            object trailColor = Boo.Lang.Runtime.RuntimeServices.GetProperty(trailMaterial, "color");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(trailColor, "a", trailAlpha);
            // Color is a struct, so the alpha set on the boxed copy must be written back into the
            // material, and the material back into the trail, for it to take effect.
            UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
            {
                new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(trailMaterial, "color", trailColor),
                new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(trail, "material", trailMaterial),
            });
        }

        // The check is on the body alpha, so the pellet goes once the squared distance passes
        // about 1990.
        if (transform.Find("body").renderer.material.color.a < 0.01f)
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
            // The health property is read and written by name through late binding, so the
            // component must expose a member called health.
            object component = other.GetComponent("PlanebewegungRev");
            object health = Boo.Lang.Runtime.RuntimeServices.GetProperty(component, "health");
            Boo.Lang.Runtime.RuntimeServices.SetProperty(component, "health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", health, 10));
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public void Main()
    {
    }
}
