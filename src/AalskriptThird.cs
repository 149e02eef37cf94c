/*
 * Steers the object found as AalsegmentNew1 after a start delay. First comes an ascent phase that
 * lowers its z tilt and slows it. Between phases it yaws toward the object found as AalTarget.
 * Once within reach of that target, a descent phase tilts it and speeds it up again. All state
 * lives in the public fields, which FixedUpdate reads and writes each physics step, while
 * TurnChance keeps a turn budget in directionAngle and a pair of stored vectors between calls.
 * Start must run first so that aalKopf and aalZiel are set.
 */
using UnityEngine;

[System.Serializable]
public class AalskriptThird : MonoBehaviour {
    // Public member data
    public int anglecounter = 0;
    public float directionAngle = 0;
    public float aalspeed = 0.4f;
    public int delaycounter = 0;
    /// <summary>
    /// Counted in FixedUpdate steps: with 300 the counter reaches 300 on the 300th step, starting
    /// turns true and movement begins in that same step.
    /// </summary>
    public int delay = 300;
    public bool starting = false;
    public bool ascent = true;
    public bool descent = false;
    public Vector3 leftside;
    public Vector3 rightside;
    public GameObject aalKopf;
    public GameObject aalZiel;

    // Use this for initialization
    public void Start() {
        aalKopf = GameObject.Find("AalsegmentNew1");
        aalZiel = GameObject.Find("AalTarget");
    }

    // Update is called once per frame
    public void FixedUpdate() {
        if (!starting) {
            delaycounter = delaycounter + 1;
            if (!(delaycounter < delay)) {
                starting = true;
            }
        }

        // The bool test on aalKopf is false when the object was not found or has been destroyed,
        // which also skips all phase logic and the self-destroy check below.
        if (aalKopf && starting) {
            // During either phase the head moves aalspeed along its local x axis and yaws 0.2
            // degrees about the world y axis each step; between phases it moves a fixed 0.3 with
            // no yaw.
            if (ascent || descent) {
                aalKopf.transform.Translate(aalspeed, 0, 0);
                aalKopf.transform.Rotate(0, -0.2f, 0, Space.World);
            } else {
                aalKopf.transform.Translate(0.3f, 0, 0);
            }

            // calc Z

            if (ascent) {
                // Ascent only adjusts once the head is above y -140. eulerAngles reports z in the
                // range 0 to 360, so a tilt taken below zero reads as about 359.9 and ends the
                // ascent through the > 80 test, which then sets z back to 0.
                if (aalKopf.transform.position.y > -140) {
                    if (aalKopf.transform.eulerAngles.z < 0 || aalKopf.transform.eulerAngles.z > 80) {
                        ascent = false;
                        var angles = aalKopf.transform.eulerAngles;
                        angles.z = 0;
                        aalKopf.transform.eulerAngles = angles;
                    } else {
                        float tiltedZ = aalKopf.transform.eulerAngles.z - 0.1f;
                        var angles = aalKopf.transform.eulerAngles;
                        angles.z = tiltedZ;
                        aalKopf.transform.eulerAngles = angles;
                        // Speed drops 0.01 per step but not below 0.3, so from the default 0.4 it
                        // reaches the floor after about 10 steps.
                        if (aalspeed - 0.01f >= 0.3f) {
                            aalspeed -= 0.01f;
                        }
                    }
                }
            }

            // descent

            float dist = (aalKopf.transform.position - aalZiel.transform.position).sqrMagnitude;
            // 180000 is a squared distance, so descent begins within about 424 units of aalZiel;
            // nothing here clears descent again, so once set it stays set.
            if (dist < 180000) {
                float z = aalKopf.transform.eulerAngles.z;
                descent = true;
                // Both blocks test z as read before either change: at z = 0 the first sets z to
                // 359.9, the second still fires and leaves 359.8, and the speed rises by 0.01 up
                // to the 0.4 cap.
                if (z == 0 || z > 330) {
                    float tiltedZ = aalKopf.transform.eulerAngles.z - 0.1f;
                    var angles = aalKopf.transform.eulerAngles;
                    angles.z = tiltedZ;
                    aalKopf.transform.eulerAngles = angles;
                    if (aalspeed + 0.01f <= 0.4f) {
                        aalspeed += 0.01f;
                    }
                }
                if (z < 10) {
                    float tiltedZ = aalKopf.transform.eulerAngles.z - 0.1f;
                    var angles = aalKopf.transform.eulerAngles;
                    angles.z = tiltedZ;
                    aalKopf.transform.eulerAngles = angles;
                }
            }

            // Yaw steering takes over only when both phases are off, so it never runs while
            // descent is true.
            if (!ascent && !descent) {
                TurnChance();
            }

            // This checks the object holding the script, not aalKopf, and removes that object
            // below y -1000.
            if (transform.position.y < -1000) {
                Object.Destroy(gameObject);
            }
        }
    }

    // random direction by axis (not working)
    public void NewRandomDirection() {
        // direction is a fresh local each call, so the else branch never matches "right" or "left"
        // and no turn happens.
        string direction = default(string);
        if (directionAngle < 3) {
            directionAngle = (Random.value * 100) + 10;
            anglecounter = 0;
            if (Random.value * 2 > 1) {
                direction = "right";
            } else {
                direction = "left";
            }
        } else {
            if (direction == "right") {
                aalKopf.transform.Rotate(0, -0.2f, 0);
                directionAngle -= 0.2f;
            }
            if (direction == "left") {
                aalKopf.transform.Rotate(0, 0.2f, 0);
                directionAngle -= 0.2f;
            }
        }
    }

    // check for closest point in enemy eg. for rotation
    public void TurnChance() {
        // When the budget in directionAngle falls below 3, a new one of 10 to 130 degrees is
        // drawn, and the target's offsets from points 10 units behind and ahead of the head are
        // stored; they stay fixed until the budget runs out. Each later call yaws 0.2 degrees
        // toward the side whose point was nearer, since a positive local yaw turns the x travel
        // axis toward -forward. A budget of 43 gives about 200 turning calls.
        if (directionAngle < 3) {
            directionAngle = (Random.value * 120) + 10;
            anglecounter = 0;
            leftside = aalZiel.transform.position
                        - (aalKopf.transform.position - aalKopf.transform.forward * 10);
            rightside = aalZiel.transform.position
                        - (aalKopf.transform.position + aalKopf.transform.forward * 10);
        } else if (leftside.sqrMagnitude < rightside.sqrMagnitude) {
            aalKopf.transform.Rotate(0, 0.2f, 0);
            directionAngle -= 0.2f;
        } else {
            aalKopf.transform.Rotate(0, -0.2f, 0);
            directionAngle -= 0.2f;
        }
    }

    public void Main() {}
}
