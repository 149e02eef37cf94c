/*
 * Moves a projectile 3 units per physics step along its local z axis, unlike the x-axis bullets,
 * and removes it beyond about 141 units (squared 20000) from PlaneNew. On touching an enemy-tagged
 * collider, it spawns the explosion and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class BulletskriptCannon : MonoBehaviour { 
    // Public member data
    public GameObject explosion;
    public GameObject playerOne;

    // Use this for initialization
    public void Start() {
        playerOne = GameObject.Find("PlaneNew");
    }

    // Update is called once per frame
    public void FixedUpdate() {
        transform.Translate(0, 0, 3);
        var dist = (transform.position - playerOne.transform.position).sqrMagnitude;
        if (dist > 20000) {
            Destroy(gameObject);
        }
    }
    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "enemy") {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    public void Main() { }
}
