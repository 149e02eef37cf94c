/*
 * Flies the object named PlaneNew on each physics step and eases the MainCamera after it. Speed
 * and turn rate are fields that decay every FixedUpdate and grow from axis and key input.
 * FixedUpdate moves and turns the plane from the current values first and reads input afterwards,
 * so input takes effect on the next step. It also spawns Bullet copies on alternating sides,
 * limited by shootcounter. Update handles one-shot key presses: a speed boost and number keys that
 * load scenes by index.
 */
using System;
using UnityEngine;

[Serializable]
public class PlanebewegungAlt : MonoBehaviour
{
    public float myspeed;
    public float maxspeed;
    public float minspeed;
    public float myrotation;
    public float axisrotation;
    public int shootspeed;
    public int shootcounter;
    public int sideswitcher;
    public GameObject Bullet;
    /// <summary>
    /// Starting values, replaced by any values saved on the component in the Inspector. Speed
    /// starts at 0.5, between the 0.3 floor and the 0.9 ceiling. A shootspeed of 5 fires on every
    /// sixth physics step while Fire is held.
    /// </summary>
    public PlanebewegungAlt()
    {
        myspeed = 0.5f;
        maxspeed = 0.9f;
        minspeed = 0.3f;
        myrotation = 0f;
        axisrotation = 0f;
        shootspeed = 5;
        shootcounter = 0;
        sideswitcher = 0;
    }

    public void FixedUpdate()
    {
        Transform target = GameObject.Find("PlaneNew").transform;
        Transform camera = GameObject.Find("MainCamera").transform;
        // Moves the camera 5% of the way each step toward a goal point. The point lies myspeed*30
        // ahead along the plane's local x axis, at the plane's x and z. Its height is 35 + about
        // 28.6*myspeed, so at 0.5 speed it is about 49.3 plus any vertical part of that offset.
        camera.transform.position += ((target.transform.TransformPoint(new Vector3(myspeed * 30f, 0f, 0f)) - target.transform.position + new Vector3(target.transform.position.x, 35f + 20f / 0.7f * myspeed, target.transform.position.z) - camera.transform.position) * 0.05f);
        if (target)
        {
            if (!myspeed.Equals(0f)) //stop movement when not moving
                target.transform.Translate(myspeed, 0f, 0f);
            // Speed drops 1.2% per step only while the result stays above minspeed. For example,
            // 0.5 becomes 0.494, but 0.303 stays, because 0.299 would fall under 0.3.
            if ((myspeed * 0.988f) > minspeed) //don't go under minimum speedlimit
                myspeed *= 0.988f;
            // A turn rate strictly inside ±14 is applied directly. Beyond that the plane turns a
            // fixed 7 and the rate is clamped to ±14. At exactly ±14 no turn is applied on that
            // step.
            if ((myrotation < 14f) && (myrotation > -14f))
                target.transform.Rotate(0f, myrotation, 0f);
            if (myrotation > 14f)
            {
                target.transform.Rotate(0f, 7f, 0f);
                myrotation = 14f;
            }

            if (myrotation < -14f)
            {
                target.transform.Rotate(0f, -7f, 0f);
                myrotation = -14f;
            }

            // Both the turn rate and the tilt value fade every step, by 2% and 3%, so without
            // input they drift back toward zero.
            myrotation *= 0.98f;
            axisrotation *= 0.97f;
            // The local x angle is overwritten with the negated axisrotation and z with zero each
            // step, so the tilt follows axisrotation instead of building up.
            float pitch = (axisrotation * -1f);
            {
                Vector3 localEulerAngles = target.transform.localEulerAngles;
                localEulerAngles.x = pitch;
                target.transform.localEulerAngles = localEulerAngles;
            }
            int roll = 0;
            {
                Vector3 localEulerAngles2 = target.transform.localEulerAngles;
                localEulerAngles2.z = roll;
                target.transform.localEulerAngles = localEulerAngles2;
            }

            if (!Input.GetAxis("Vertical").Equals(0f))
            {
                // Vertical input changes speed by up to 1/60 per step, and only if the new value
                // stays strictly between minspeed and maxspeed. Otherwise the change is dropped,
                // not clamped. The w key and the joystick button below add speed without this
                // range check.
                if ((myspeed + Input.GetAxis("Vertical") / 60f) < maxspeed && (myspeed + Input.GetAxis("Vertical") / 60f) > minspeed)
                {
                    myspeed += Input.GetAxis("Vertical") / 60f;
                }
            }

            if (!Input.GetAxis("Horizontal").Equals(0f))
            {
                // Horizontal input within ±0.4 is ignored. Past that, the turn rate grows by
                // (input−0.1)/10 and the tilt by 1.2 times the input. Full right input (1.0) adds
                // 0.09 and 1.2.
                if (Input.GetAxis("Horizontal") > 0.4f)
                {
                    myrotation += (Input.GetAxis("Horizontal") - 0.1f) / 10f;
                    axisrotation += Input.GetAxis("Horizontal") * 1.2f;
                }

                if ((Input.GetAxis("Horizontal") < -0.4f))
                {
                    myrotation += (Input.GetAxis("Horizontal") + 0.1f) / 10f;
                    axisrotation += Input.GetAxis("Horizontal") * 1.2f;
                }
            }

            if (Input.GetKey(KeyCode.Joystick1Button16))
                myspeed += 0.02f;
            if (Input.GetKey("w"))
                myspeed += 0.01f;
            // The a and d keys steer in fixed steps of 0.1 turn rate and 0.6 tilt.
            if (Input.GetKey("a"))
            {
                myrotation -= 0.1f;
                axisrotation -= 0.6f;
            }

            if (Input.GetKey("d"))
            {
                myrotation += 0.1f;
                axisrotation += 0.6f;
            }

            if (!Input.GetAxis("Fire").Equals(0f))
            {
                if ((Input.GetAxis("Fire") > 0.4f))
                {
                    // At zero, a bullet spawns 2 units below this object, alternating between 2
                    // units ahead and 2 units behind along its forward axis. The counter is then
                    // reset to shootspeed; otherwise it counts down by one.
                    if (shootcounter == 0)
                    {
                        if (sideswitcher == 0)
                        {
                            Instantiate(Bullet, transform.position + transform.forward * 2f - transform.up * 2f, transform.rotation);
                            sideswitcher = 1;
                        }
                        else
                        {
                            Instantiate(Bullet, transform.position - transform.forward * 2f - transform.up * 2f, transform.rotation);
                            sideswitcher = 0;
                        }

                        shootcounter = shootspeed;
                    }
                    else
                    {
                        shootcounter = checked(shootcounter - 1);
                    }
                }
            }
        }
    }

    public void Update()
    {
        // Key-down events last one frame, so they are read here rather than in FixedUpdate. The
        // boost adds 2 to speed with no maxspeed check.
        if (Input.GetKeyDown(KeyCode.Joystick1Button17))
            myspeed += 2f;
        // Number keys load scenes by build index. Key 1 loads index 1, key 2 loads index 0, keys
        // 3–9 load the key minus one, and key 0 loads index 9.
        if (Input.GetKeyDown("1"))
            Application.LoadLevel(1);
        if (Input.GetKeyDown("2"))
            Application.LoadLevel(0);
        if (Input.GetKeyDown("3"))
            Application.LoadLevel(2);
        if (Input.GetKeyDown("4"))
            Application.LoadLevel(3);
        if (Input.GetKeyDown("5"))
            Application.LoadLevel(4);
        if (Input.GetKeyDown("6"))
            Application.LoadLevel(5);
        if (Input.GetKeyDown("7"))
            Application.LoadLevel(6);
        if (Input.GetKeyDown("8"))
            Application.LoadLevel(7);
        if (Input.GetKeyDown("9"))
            Application.LoadLevel(8);
        if (Input.GetKeyDown("0"))
            Application.LoadLevel(9);
    }

    public void Main()
    {
    }
}
