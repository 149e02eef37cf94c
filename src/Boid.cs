/*
 * Moves each Boid toward the object named Target, turning to face it, and adds flocking terms
 * computed from the other Boid-tagged objects within influence range. Start caches that list once,
 * so boids created later are not seen. Separation, Cohesion and Alignment each scan the cached
 * list and skip the boid itself, and Update combines them every frame.
 */
using UnityEngine;

[System.Serializable]
public class Boid : MonoBehaviour {
    // Private member data
    private GameObject[] boids;
    private float seperationDistance = 3f;
    private float influence = 3f;
    private float sp = 0.1f;
    private float velocity = 0f;
    /// <summary>
    /// vMin and vMax bound a 20-unit cube centred on the origin, which Bound checks axis by axis.
    /// </summary>
    private Vector3 vMin = new Vector3(-10, -10, -10);
    private Vector3 vMax = new Vector3(10, 10, 10);
    private Vector3 v = new Vector3(0.1f, 0, 0);

    // Use this for initialization
    public void Start() {
        boids = GameObject.FindGameObjectsWithTag("Boid");
        // sp keeps the first frame's time step; later frame times do not change it.
        sp = 2f * Time.deltaTime;
        transform.rotation = Random.rotation;
    }

    // Update component
    public void Update() {
        // LookAt is used only to read the rotation that faces Target, and the old rotation is
        // restored, so the turn is spread over frames by the Slerp with t = 4 × deltaTime.
        Quaternion oldRotation = transform.rotation;
        transform.LookAt(GameObject.Find("Target").transform.position);
        Quaternion trot = transform.rotation;
        transform.rotation = oldRotation;
        transform.rotation = Quaternion.Slerp(transform.rotation, trot, Time.deltaTime * 4f);

        v = Vector3.Normalize(GameObject.Find("Target").transform.position - transform.position);

        // The boid steps 1/14 of a unit straight at Target each frame, whatever the frame time.
        transform.position = transform.position + v / 14;
        // Cohesion and Separation return unit vectors, so each adds at most sp to the step;
        // Separation is subtracted, so it pushes away from the neighbours.
        transform.position = transform.position + (Cohesion() * sp - Separation() * sp);
        transform.rotation = Quaternion.Slerp(transform.rotation, Alignment(), Time.deltaTime * 1.5f);
    }

    public void Bound() {
        int speed = (int)0.2f;
        if (transform.position.x < vMin.x) {
            v.x = speed;
        } else if (transform.position.x > vMax.x) {
            v.x = speed * -1;
        }
        if (transform.position.y < vMin.y) {
            v.y = speed;
        } else if (transform.position.y > vMax.y) {
            v.y = speed * -1;
        }
        if (transform.position.z < vMin.z) {
            v.z = speed;
        } else if (transform.position.z > vMax.z) {
            v.z = speed * -1;
        }
    }

    // Check if we're not too close to others
    public Vector3 Separation() {
        Vector3 separation = Vector3.zero;
        for (int i = 0; i < boids.Length; i++) {
            if (Vector3.Distance(boids[i].transform.position, transform.position) < influence && boids[i] != gameObject) {
                // Subtracting (self - other) adds the offset toward each neighbour in range. With
                // no neighbour the zero vector normalizes to zero.
                separation = separation - (transform.position - boids[i].transform.position);
            }
        }
        return separation.normalized;
    }

    // Align with other boids
    public Quaternion Alignment() {
        Quaternion alignment = Quaternion.identity;
        for (int i = 0; i < boids.Length; i++) {
            if (boids[i] != gameObject && Vector3.Distance(boids[i].transform.position, transform.position) < influence) {
                // Blending halfway toward each neighbour in turn weights later ones more. With
                // neighbours A then B, B gets roughly half the result, and A and the identity
                // about a quarter each. With no neighbour the identity rotation is returned.
                alignment = Quaternion.Slerp(alignment, boids[i].transform.rotation, 0.5f);
            }
        }
        return alignment;
    }

    // Mov to agerage pos of the flock
    public Vector3 Cohesion() {
        Vector3 cohesion = Vector3.zero;
        for (int i = 0; i < boids.Length; i++) {
            if (boids[i] != gameObject && Vector3.Distance(boids[i].transform.position, transform.position) < influence) {
                cohesion = cohesion + (boids[i].transform.position - transform.position);
            }
        }
        // Dividing by 3 does not change the direction after normalizing; the sum of the offsets
        // to the neighbours points toward their average position.
        cohesion /= 3;
        return cohesion.normalized;
    }

    public void Main() {}
}
