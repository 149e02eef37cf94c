/*
 * Moves a projectile 3 units per physics step along its local x axis and removes it beyond about
 * 89 units (squared 8000) from PlaneNew. On touching an enemy, eelminer or player-tagged collider,
 * it spawns the explosion and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class Bulletskript : MonoBehaviour {
    // Public member data
    public GameObject explosion;
    public GameObject playerOne;

    // Use this for initialization
    public void Start() {
        playerOne = GameObject.Find("PlaneNew");
    }

    // Update is called once per frame
    public void FixedUpdate() {
        // While the reference is null, PlaneNew is looked up again every step, for example when it
        // did not exist at Start.
        if (playerOne == null) {
            playerOne = GameObject.Find("PlaneNew");
        }
        transform.Translate(3, 0, 0);
        var dist = (transform.position - playerOne.transform.position).sqrMagnitude;
        if (dist > 8000) {
            Destroy(gameObject);
        }
    }
    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "enemy") {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "eelminer") {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "player") {
            Instantiate(explosion, transform.position, transform.rotation);
            object pbw = other.GetComponent("PlanebewegungRev");
            // health on the PlanebewegungRev component is read, reduced by 10 and written back by
            // name through late-bound Boo runtime calls.
            Boo.Lang.Runtime.RuntimeServices.SetProperty(pbw, "health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator(
                "op_Subtraction", Boo.Lang.Runtime.RuntimeServices.GetProperty(pbw, "health"), 10
            ));
            Destroy(gameObject);
        }
    }

    public void Main() {}
}
