/*
 * Drives a five-missile volley from one carrier object: Start picks the nearest enemy on the
 * carrier's right side, aims at it and spawns five missiles parented to the carrier. Each
 * FixedUpdate speeds the carrier along its z axis and rolls it toward the target. For the first 14
 * steps the missiles spread out sideways. At step 15 their offsets are stored relative to the
 * squared target distance, and from then on they are rescaled so the swarm closes in as the
 * carrier approaches. Explode runs once the distance starts growing or the target's collider is
 * touched, and the carrier is removed after 100 steps or at about 141 units from the player.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityObject = UnityEngine.Object;

[Serializable]
public class BulletskriptMissiles : MonoBehaviour
{
    public GameObject explosion;

    public GameObject realexplosion;

    public GameObject missileObject;

    public GameObject missile1;

    public GameObject missile2;

    public GameObject missile3;

    public GameObject missile4;

    public GameObject missile5;

    public GameObject mytarget;

    public GameObject playerOne;

    public Vector3 missile1distance;

    public Vector3 missile2distance;

    public Vector3 missile3distance;

    public Vector3 missile4distance;

    public Vector3 missile5distance;

    /// <summary>
    /// Squared distance to the target at the end of the previous step; FixedUpdate compares against
    /// it to detect that the closest approach has passed.
    /// </summary>
    public float lastdistance;

    /// <summary>
    /// Forward distance per physics step, starting at 1 and growing by 0.03 each step, so it
    /// reaches 4 after 100 steps; Explode sets it to 0.
    /// </summary>
    public float myspeed;

    public int lifecounter;

    /// <summary>
    /// Accumulated roll angle in degrees, applied after each LookAt.
    /// </summary>
    public float rotater;

    /// <summary>
    /// Counts physics steps, compared with stepcounter1 to switch between spreading the missiles,
    /// capturing their offsets, and scaling them toward the target.
    /// </summary>
    public int stepcounter;

    public int stepcounter1;

    public BulletskriptMissiles()
    {
        lastdistance = 0;
        myspeed = 1f;
        lifecounter = 0;
        rotater = 0;
        stepcounter = 0;
        // Step at which the spread ends and the offsets are captured.
        stepcounter1 = 15;
    }

    public void Start()
    {
        playerOne = GameObject.Find("PlaneNew");
        // GetTarget returns null when no enemy qualifies. The Destroy is deferred to the end of
        // the frame, so the missiles below are still spawned.
        mytarget = GetTarget();
        if (mytarget == null)
        {
            UnityObject.Destroy(gameObject);
        }
        else
        {
            transform.LookAt(mytarget.transform);
        }

        missile1 = (GameObject)UnityObject.Instantiate(missileObject, transform.position, transform.rotation);
        missile2 = (GameObject)UnityObject.Instantiate(missileObject, transform.position, transform.rotation);
        missile3 = (GameObject)UnityObject.Instantiate(missileObject, transform.position, transform.rotation);
        missile4 = (GameObject)UnityObject.Instantiate(missileObject, transform.position, transform.rotation);
        missile5 = (GameObject)UnityObject.Instantiate(missileObject, transform.position, transform.rotation);
        // Parenting makes the missiles follow the carrier's movement and roll, and lets
        // localPosition be read and set relative to the carrier.
        missile1.transform.parent = transform;
        missile2.transform.parent = transform;
        missile3.transform.parent = transform;
        missile4.transform.parent = transform;
        missile5.transform.parent = transform;
    }

    public void FixedUpdate()
    {
        if (playerOne == null)
        {
            playerOne = GameObject.Find("PlaneNew");
        }

        // Moves along the carrier's own z axis, which LookAt keeps pointed at the target.
        transform.Translate(0, 0, myspeed);
        myspeed += 0.03f;
        lifecounter = checked(lifecounter + 1);
        // Despawn beyond sqrt(20000), about 141 units, from the player, or after 100 steps.
        if ((transform.position - playerOne.transform.position).sqrMagnitude > 20000 || lifecounter > 100)
        {
            // Destroy takes effect at the end of the frame, so the rest of this step still runs.
            UnityObject.Destroy(gameObject);
        }

        if (mytarget != null)
        {
            // LookAt resets the roll every step, and the Rotate then applies the whole accumulated
            // angle, giving a steady roll of 3.5 degrees per step.
            transform.LookAt(mytarget.transform);
            rotater += 3.5f;
            transform.Rotate(0, 0, rotater);
        }

        // stepcounter is raised before any comparison, so steps 1 to 14 spread the missiles, step
        // 15 captures the offsets, and steps 16 onward converge.
        stepcounter = checked(stepcounter + 1);
        if (stepcounter < stepcounter1 && missile1 != null)
        {
            // Each missile moves along its own axes in a fixed direction. For example, missile1
            // moves 2 units along x on each of 14 steps, and the others fan out in the x/y plane.
            missile1.transform.Translate(2f, 0, 0);
            missile2.transform.Translate(0.66f, 0.8f, 0);
            missile3.transform.Translate(-1.6f, 0.33f, 0);
            missile4.transform.Translate(-1.6f, -0.33f, 0);
            missile5.transform.Translate(0.66f, -0.8f, 0);
        }

        if (stepcounter == stepcounter1 && missile1 != null && mytarget != null)
        {
            // Stores each local x and y offset divided by the current squared distance to the
            // target, with z dropped. The product restored below then equals the offset at this
            // step.
            missile1distance = new Vector3(missile1.transform.localPosition.x / (mytarget.transform.position - transform.position).sqrMagnitude,
                missile1.transform.localPosition.y / (mytarget.transform.position - transform.position).sqrMagnitude, 0);
            missile2distance = new Vector3(missile2.transform.localPosition.x / (mytarget.transform.position - transform.position).sqrMagnitude,
                missile2.transform.localPosition.y / (mytarget.transform.position - transform.position).sqrMagnitude, 0);
            missile3distance = new Vector3(missile3.transform.localPosition.x / (mytarget.transform.position - transform.position).sqrMagnitude,
                missile3.transform.localPosition.y / (mytarget.transform.position - transform.position).sqrMagnitude, 0);
            missile4distance = new Vector3(missile4.transform.localPosition.x / (mytarget.transform.position - transform.position).sqrMagnitude,
                missile4.transform.localPosition.y / (mytarget.transform.position - transform.position).sqrMagnitude, 0);
            missile5distance = new Vector3(missile5.transform.localPosition.x / (mytarget.transform.position - transform.position).sqrMagnitude,
                missile5.transform.localPosition.y / (mytarget.transform.position - transform.position).sqrMagnitude, 0);
        }

        if (stepcounter > stepcounter1 && missile1 != null && mytarget != null)
        {
            // Rescales the stored ratios by the current squared distance. For example, if the
            // squared distance was 400 at capture and is 100 now, every offset is a quarter of its
            // captured size.
            missile1.transform.localPosition = missile1distance * (mytarget.transform.position - transform.position).sqrMagnitude;
            missile2.transform.localPosition = missile2distance * (mytarget.transform.position - transform.position).sqrMagnitude;
            missile3.transform.localPosition = missile3distance * (mytarget.transform.position - transform.position).sqrMagnitude;
            missile4.transform.localPosition = missile4distance * (mytarget.transform.position - transform.position).sqrMagnitude;
            missile5.transform.localPosition = missile5distance * (mytarget.transform.position - transform.position).sqrMagnitude;
            missile1.transform.LookAt(mytarget.transform);
            missile2.transform.LookAt(mytarget.transform);
            missile3.transform.LookAt(mytarget.transform);
            missile4.transform.LookAt(mytarget.transform);
            missile5.transform.LookAt(mytarget.transform);
            // A squared distance larger than last step's means the carrier is moving away from the
            // target again.
            if ((mytarget.transform.position - transform.position).sqrMagnitude > lastdistance)
            {
                Explode();
            }
        }

        if (mytarget != null)
        {
            // Updated last, so on the next step the comparison above sees this step's distance.
            lastdistance = (mytarget.transform.position - transform.position).sqrMagnitude;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only the target's own collider counts. Other enemies passed on the way are ignored.
        if (mytarget != null && RuntimeServices.EqualityOperator(other, mytarget.collider))
        {
            Explode();
            if (other.tag == "enemy")
            {
                UnityObject.Instantiate(realexplosion, transform.position, Quaternion.identity);
                // Each listed enemy component, looked up by name and accessed through late
                // binding, has 120 taken from its health field. Several can apply to the same
                // object.
                if (RuntimeServices.ToBool(other.GetComponent("EnemyThirdEasy")))
                {
                    RuntimeServices.SetProperty(other.GetComponent("EnemyThirdEasy"), "health",
                        RuntimeServices.InvokeBinaryOperator("op_Addition",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdEasy"), "health"), -120));
                }

                if (RuntimeServices.ToBool(other.GetComponent("EnemyThirdMedium")))
                {
                    RuntimeServices.SetProperty(other.GetComponent("EnemyThirdMedium"), "health",
                        RuntimeServices.InvokeBinaryOperator("op_Addition",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdMedium"), "health"), -120));
                }

                if (RuntimeServices.ToBool(other.GetComponent("EnemyThirdHard")))
                {
                    RuntimeServices.SetProperty(other.GetComponent("EnemyThirdHard"), "health",
                        RuntimeServices.InvokeBinaryOperator("op_Addition",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdHard"), "health"), -120));
                }

                if (RuntimeServices.ToBool(other.GetComponent("EnemyThirdZepKlein")))
                {
                    RuntimeServices.SetProperty(other.GetComponent("EnemyThirdZepKlein"), "health",
                        RuntimeServices.InvokeBinaryOperator("op_Addition",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdZepKlein"), "health"), -120));
                }

                if (RuntimeServices.ToBool(other.GetComponent("EnemyThirdZepGross")))
                {
                    RuntimeServices.SetProperty(other.GetComponent("EnemyThirdZepGross"), "health",
                        RuntimeServices.InvokeBinaryOperator("op_Addition",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdZepGross"), "health"), -120));
                }

                if (RuntimeServices.ToBool(other.GetComponent("EnemyThirdZepMittel")))
                {
                    RuntimeServices.SetProperty(other.GetComponent("EnemyThirdZepMittel"), "health",
                        RuntimeServices.InvokeBinaryOperator("op_Addition",
                            RuntimeServices.GetProperty(other.GetComponent("EnemyThirdZepMittel"), "health"), -120));
                }
            }
        }
    }

    /// <summary>
    /// Scans every object tagged enemy and keeps the one with the smallest squared distance,
    /// starting from a limit of 10000 (100 units). It returns null when the list is empty or no
    /// candidate is near enough.
    /// </summary>
    public GameObject GetTarget()
    {
        GameObject[] enemies = null;
        enemies = GameObject.FindGameObjectsWithTag("enemy");
        GameObject result = null;
        int closestDistance = 10000;
        Vector3 position = transform.position;
        for (int i = 0; i < enemies.Length; i = checked(i + 1))
        {
            // Skips enemies whose direction makes an angle of 90 degrees or more with the
            // carrier's right axis, so only those on the right side qualify.
            if (!(Vector3.Angle(enemies[i].transform.position - transform.position, transform.right) < 90))
            {
                continue;
            }

            Vector3 diff = enemies[i].transform.position - position;
            float distance = diff.sqrMagnitude;
            if (distance < closestDistance)
            {
                result = enemies[i];
                // The limit is kept as an int, so a squared distance of 2500.7 becomes 2500 for
                // later comparisons.
                closestDistance = checked((int)distance);
            }
        }

        return result;
    }

    public void Explode()
    {
        // The carrier stops moving but is not destroyed here. The lifetime or distance check in
        // FixedUpdate removes it later.
        myspeed = 0;
        // Only missile1's body is checked before all five are used. Once the bodies have been
        // destroyed, further calls do nothing beyond stopping the carrier.
        if (missile1.transform.Find("body") != null)
        {
            object flames1 = missile1.transform.Find("flames").GetComponent("EllipsoidParticleEmitter");
            object flames2 = missile2.transform.Find("flames").GetComponent("EllipsoidParticleEmitter");
            object flames3 = missile3.transform.Find("flames").GetComponent("EllipsoidParticleEmitter");
            object flames4 = missile4.transform.Find("flames").GetComponent("EllipsoidParticleEmitter");
            object flames5 = missile5.transform.Find("flames").GetComponent("EllipsoidParticleEmitter");
            // The emitter is set through late binding by property name. Turning emission off stops
            // new flame particles.
            RuntimeServices.SetProperty(flames1, "emit", false);
            RuntimeServices.SetProperty(flames2, "emit", false);
            RuntimeServices.SetProperty(flames3, "emit", false);
            RuntimeServices.SetProperty(flames4, "emit", false);
            RuntimeServices.SetProperty(flames5, "emit", false);
            UnityObject.Destroy(missile1.transform.Find("body").gameObject);
            UnityObject.Destroy(missile2.transform.Find("body").gameObject);
            UnityObject.Destroy(missile3.transform.Find("body").gameObject);
            UnityObject.Destroy(missile4.transform.Find("body").gameObject);
            UnityObject.Destroy(missile5.transform.Find("body").gameObject);
        }
    }

    public void Main()
    {
    }
}
