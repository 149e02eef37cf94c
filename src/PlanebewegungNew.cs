/*
 * Steers the object named PlaneNew toward a heading chosen with the stick, while the MainCamera
 * eases after it. Each frame, Update zeroes the rotation of the object named Direction, points it
 * from the two input axes, and raises speed while there is input. FixedUpdate then moves the
 * plane, decays speed and turn rate, and yaws the plane toward Direction's y angle. The yaw step
 * grows on each physics step the plane stays off course. Both methods share myspeed and
 * axisrotation. Update also handles a speed boost and scene-loading keys.
 */
using System;
using UnityEngine;

[Serializable]
public class PlanebewegungNew : MonoBehaviour
{
    public float myspeed;
    public float maxspeed;
    public float minspeed;
    public float myrotation;
    public float axisrotation;
    /// <summary>
    /// Starting values; axisrotation starts at 0.3, the same yaw step FixedUpdate restores once the
    /// plane is on course.
    /// </summary>
    public PlanebewegungNew()
    {
        myspeed = 0.2f;
        maxspeed = 0.8f;
        minspeed = 0.05f;
        myrotation = 0f;
        axisrotation = 0.3f;
    }

    public void FixedUpdate()
    {
        Transform target = GameObject.Find("PlaneNew").transform;
        Transform camera = GameObject.Find("MainCamera").transform;
        Transform direction = GameObject.Find("Direction").transform;
        // Uses the same 5% camera easing as the other flight script, but with a base height of 25.
        // At the 0.2 start speed the goal height is about 25 + 5.7 = 30.7.
        camera.transform.position += ((target.transform.TransformPoint(new Vector3(myspeed * 30f, 0f, 0f)) - target.transform.position + new Vector3(target.transform.position.x, 25f + 20f / 0.7f * myspeed, target.transform.position.z) - camera.transform.position) * 0.05f);
        if (target)
        {
            if (!myspeed.Equals(0f)) //stop movement when not moving
                target.transform.Translate(myspeed, 0f, 0f);
            // Speed drops 1.4% per step, for example from 0.2 to 0.1972, but never below minspeed.
            if ((myspeed * 0.986f) > minspeed) //don't go under minimum speedlimit
                myspeed *= 0.986f;
            // A turn rate strictly inside ±14 is applied. Outside it, the plane turns a fixed 7
            // and the rate is clamped.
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

            myrotation *= 0.98f;
            axisrotation *= 0.97f;
            // Here axisrotation is both the yaw step below and the x tilt, so the plane tilts more
            // as a turn goes on.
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

            if (Input.GetKey(KeyCode.Joystick1Button16))
                myspeed += 0.03f;
            // The error is the plane's y angle minus Direction's, each in 0–360, so it ranges from
            // −360 to 360. Below −2, an error above −180 turns by raising y; otherwise it turns by
            // lowering y. For example, 10 − 350 = −340 lowers y through 0 toward 350. Every
            // turning step adds 0.2 to the step size.
            if ((target.transform.localEulerAngles.y - direction.transform.localEulerAngles.y) < -2f)
            {
                if ((target.transform.localEulerAngles.y - direction.transform.localEulerAngles.y) > -180f)
                {
                    float yaw = target.transform.localEulerAngles.y + axisrotation;
                    Vector3 localEulerAngles3 = target.transform.localEulerAngles;
                    localEulerAngles3.y = yaw;
                    target.transform.localEulerAngles = localEulerAngles3;
                    axisrotation += 0.2f;
                }
                else
                {
                    float yaw = target.transform.localEulerAngles.y - axisrotation;
                    Vector3 localEulerAngles4 = target.transform.localEulerAngles;
                    localEulerAngles4.y = yaw;
                    target.transform.localEulerAngles = localEulerAngles4;
                    axisrotation += 0.2f;
                }
            }

            // Mirror of the block above for errors over 2: below 180 the plane lowers y, and from
            // 180 up it raises y. The angle is read again, so it sees any turn the block above
            // made.
            if ((target.transform.localEulerAngles.y - direction.transform.localEulerAngles.y) > 2f)
            {
                if ((target.transform.localEulerAngles.y - direction.transform.localEulerAngles.y) < 180f)
                {
                    float yaw = target.transform.localEulerAngles.y - axisrotation;
                    Vector3 localEulerAngles5 = target.transform.localEulerAngles;
                    localEulerAngles5.y = yaw;
                    target.transform.localEulerAngles = localEulerAngles5;
                    axisrotation += 0.2f;
                }
                else
                {
                    float yaw = target.transform.localEulerAngles.y + axisrotation;
                    Vector3 localEulerAngles6 = target.transform.localEulerAngles;
                    localEulerAngles6.y = yaw;
                    target.transform.localEulerAngles = localEulerAngles6;
                    axisrotation += 0.2f;
                }
            }

            // Within ±2 degrees the plane is on course, and the yaw step resets to 0.3.
            if ((target.transform.localEulerAngles.y - direction.transform.localEulerAngles.y) < 2f)
            {
                if ((target.transform.localEulerAngles.y - direction.transform.localEulerAngles.y) > -2)
                {
                    axisrotation = 0.3f;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Fields reset or raised here feed the next FixedUpdate; axisrotation set here may be
    /// overwritten there.
    /// </summary>
    public void Update()
    {
        Transform target = GameObject.Find("PlaneNew").transform;
        Transform camera = GameObject.Find("MainCamera").transform;
        Transform direction = GameObject.Find("Direction").transform;
        // Direction's local rotation is zeroed every frame before LookAt. With no input, its y
        // stays at 0, and FixedUpdate steers the plane toward that heading.
        int resetX = 0;
        {
            Vector3 localEulerAngles = direction.transform.localEulerAngles;
            localEulerAngles.x = resetX;
            direction.transform.localEulerAngles = localEulerAngles;
        }
        int resetY = 0;
        {
            Vector3 localEulerAngles2 = direction.transform.localEulerAngles;
            localEulerAngles2.y = resetY;
            direction.transform.localEulerAngles = localEulerAngles2;
        }
        int resetZ = 0;
        {
            Vector3 localEulerAngles3 = direction.transform.localEulerAngles;
            localEulerAngles3.z = resetZ;
            direction.transform.localEulerAngles = localEulerAngles3;
        }
        if ((!Input.GetAxis("Horizontal").Equals(0f) || !Input.GetAxis("Vertical").Equals(0f)))
        {
            // Aims Direction at a world point 9 units out on the horizontal plane, with Vertical
            // along −x and Horizontal along z. For example, full up gives (−9, 0, 0). Speed then
            // rises 0.03 per frame while it is under maxspeed, so the last step can pass maxspeed
            // by up to 0.03.
            direction.LookAt(new Vector3(Input.GetAxis("Vertical") * -1f * 9f, 0f, Input.GetAxis("Horizontal") * 9f));
            print(Input.GetAxis("Vertical"));
            if ((myspeed < maxspeed))
            {
                myspeed += 0.03f;
            }
        }
        else
        {
            // With no input the yaw step drops to 0.2, below the 0.3 used once the plane is on
            // course.
            axisrotation = 0.2f;
        }

        // The boost adds 3 to speed once per key press, with no maxspeed check.
        if (Input.GetKeyDown(KeyCode.Joystick1Button17))
            myspeed += 3f;
        // Keys 1–6 load scenes by build index. Key 2 loads index 0, and the other keys load the
        // key minus one.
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
    }

    public void Main()
    {
    }
}
