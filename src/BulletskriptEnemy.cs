/*
 * Moves an enemy projectile myspeed units per physics step along its local x axis and removes it
 * beyond about 141 units from PlaneNew. On touching a player-tagged collider, it lowers that
 * player's health and explodes.
 */
using UnityEngine;

[System.Serializable]
public class BulletskriptEnemy : MonoBehaviour {
    // Public member data
    public GameObject explosion;
    public float damage = 12.5f;
    public GameObject playerOne;
    public float myspeed = 0.8f;

    // Use this for initialization
    public void Start() {
        playerOne = GameObject.Find("PlaneNew");
    }

    // Update is called once per frame
    public void FixedUpdate() {
        transform.Translate(myspeed, 0, 0);
        var dist = (transform.position - playerOne.transform.position).sqrMagnitude;
        if (dist > 20000) {
            Destroy(gameObject);
        }
    }
    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "player") {
            object pbw = other.GetComponent("PlanebewegungRev");
            // Armor is subtracted from damage before the result is taken from health, all through
            // late-bound Boo calls on PlanebewegungRev. With damage 12.5 and armor 4, health drops
            // by 8.5; an armor above 12.5 makes the amount negative, so health rises.
            Boo.Lang.Runtime.RuntimeServices.SetProperty(pbw, "health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                "op_Subtraction",
                Boo.Lang.Runtime.RuntimeServices.GetProperty(pbw, "health"),
                Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                    "op_Subtraction", damage, Boo.Lang.Runtime.RuntimeServices.GetProperty(pbw, "armor"))
            ));
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    public void Main() {}
}
