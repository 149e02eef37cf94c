/*
 * Homing projectile: Start locks onto the enemy-tagged object nearest at spawn. Each physics step,
 * FixedUpdate moves it along its local x axis and yaws it toward that target by an amount chosen
 * from how far off course it is. It removes itself when the target is gone, when it is too far
 * from PlaneNew, after its lifetime, or on touching an enemy, where it spawns the explosion
 * prefab.
 */
using UnityEngine;

[System.Serializable]
public class BulletSkriptMissile : MonoBehaviour {
    // Public member data
    public GameObject explosion;
    public GameObject currentTarget;
    public GameObject playerOne;
    public float planerotation = 1;
    public int lifecounter = 0;

    // Use this for initialization
    public void Start() {
        currentTarget = GetTarget();
        playerOne = GameObject.Find("PlaneNew");
    }

    // Update is called once per frame
    public void FixedUpdate() {
        // Unity's == reports a destroyed object as null, so a projectile whose target died, or
        // that found none, removes itself here.
        if (currentTarget == null) {
            Object.Destroy(gameObject);
            return;
        }
        lifecounter = lifecounter + 1;
        transform.Translate(2, 0, 0);
        // a and b run to the target from points one unit behind and ahead along forward. The
        // smaller one shows the target's side, and a positive yaw turns the x axis toward
        // -forward, so the a < b case turns positive.
        Vector3 a = currentTarget.transform.position - (transform.position - transform.forward);
        Vector3 b = currentTarget.transform.position - (transform.position + transform.forward);
        // ang is the angle in degrees, 0 to 180, between the travel axis and the target. The bands
        // are strict, so exactly 5, 50, 80, 120 or 150, and anything up to 0.5, give no turn; at
        // 130 the projectile turns 1.8 × planerotation degrees.
        float ang = Vector3.Angle(transform.right, currentTarget.transform.position - transform.position);
        if (a.sqrMagnitude < b.sqrMagnitude) {
            if (ang > 150) transform.Rotate(0, planerotation * 1.2f, 0);
            if (ang > 120 && ang < 150) transform.Rotate(0, planerotation * 1.8f, 0);
            if (ang > 80 && ang < 120) transform.Rotate(0, planerotation * 1.2f, 0);
            if (ang > 50 && ang < 80) transform.Rotate(0, planerotation * 0.7f, 0);
            if (ang > 5 && ang < 50) transform.Rotate(0, planerotation * 0.4f, 0);
            if (ang > 0.5d && ang < 5) transform.Rotate(0, planerotation * 0.2f, 0);
        }
        if (a.sqrMagnitude > b.sqrMagnitude) {
            if (ang > 150) transform.Rotate(0, planerotation * -1 * 1.2f, 0);
            if (ang > 120 && ang < 150) transform.Rotate(0, planerotation * -1 * 1.8f, 0);
            if (ang > 80 && ang < 120) transform.Rotate(0, planerotation * -1 * 1.2f, 0);
            if (ang > 50 && ang < 80) transform.Rotate(0, planerotation * -1 * 0.7f, 0);
            if (ang > 5 && ang < 50) transform.Rotate(0, planerotation * -1 * 0.4f, 0);
            if (ang > 0.5d && ang < 5) transform.Rotate(0, planerotation * -1 * 0.2f, 0);
        }
        // 20000 is squared, about 141 units from the player; lifecounter above 600 ends the flight
        // on the 601st step.
        if ((transform.position - playerOne.transform.position).sqrMagnitude > 20000) {
            Object.Destroy(gameObject);
        }
        if (lifecounter > 600) {
            Object.Destroy(gameObject);
        }
    }

    public void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "enemy") {
            Object.Instantiate(explosion, transform.position, transform.rotation);
            Object.Destroy(gameObject);
        }
    }

    public GameObject GetTarget() {
        // With no enemy-tagged object the loop does not run and null is returned, which
        // FixedUpdate turns into self-removal.
        GameObject[] go = null;
        go = GameObject.FindGameObjectsWithTag("enemy");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (var go2 in go) {
            Vector3 diff = go2.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance) {
                closest = go2;
                distance = curDistance;
            }
        }
        return closest;
    }

    public void Main() {}
}
