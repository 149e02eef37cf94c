/*
 * Moves a transform found by name toward the nearest powerup-tagged object or into a slot beside
 * the player, and banks a child transform as it turns. Update supplies a target whenever
 * currentTarget is empty, preferring the player when no powerup exists or the player is far off.
 * FixedUpdate uses anxiousness as a per-step percent chance to reconsider its target and flips
 * between searchmode and accompanymode. It then runs UseSearchmode or UseAccompanymode to advance
 * and yaw, and finally sets the bank from the previous step's position kept in oldposition.
 * GetTarget serves both Update and FixedUpdate as the nearest-powerup query.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class FinderSecondIntro : MonoBehaviour
{
    /// <summary>
    /// Percent chance per step that FixedUpdate re-picks a target; it grows slowly while chasing,
    /// jumps to 100 after each accompany step, and drops to 0 on a successful roll or a fresh pick
    /// in Update.
    /// </summary>
    public float anxiousness = 0;
    public GameObject currentTarget;
    /// <summary>
    /// Distance per FixedUpdate along local x in search mode, and the accompany speed used when the
    /// player is far ahead.
    /// </summary>
    public float planespeed = 0.8f;
    /// <summary>
    /// Base yaw per step that the steering bands multiply, e.g. 3 * 1.8 = 5.4 degrees in the 120 to
    /// 150 band.
    /// </summary>
    public float planerotation = 3;
    /// <summary>
    /// Last FixedUpdate's finder position, used to gauge the turn rate for banking.
    /// </summary>
    public Vector3 oldposition;
    public GameObject playerOne;
    /// <summary>
    /// finderOne is moved and yawed; finderOneRotater only has its local x angle rewritten, for
    /// banking.
    /// </summary>
    public Transform finderOne;
    public Transform finderOneRotater;
    /// <summary>
    /// Both flags are always written together with opposite values wherever they change, so one
    /// movement routine runs per step.
    /// </summary>
    public bool searchmode = false;
    public bool accompanymode = true;

    public void Start()
    {
        // Run once; a missing finder object makes the .transform read on the null result throw
        // here.
        playerOne = GameObject.Find("PlaneNew");
        finderOne = GameObject.Find("PlanePenelopeBox").transform;
        finderOneRotater = GameObject.Find("PlanePenelope").transform;
    }

    public void Update()
    {
        // Fetched by name every frame rather than taken from playerOne.
        GameObject myplayer = GameObject.Find("PlaneNew");
        // Unity's == treats destroyed objects as null, so a collected or removed target also leads
        // to a new pick here.
        if (currentTarget == null)
        {
            currentTarget = GetTarget();
            // A fresh target starts with zero chance of being dropped again.
            anxiousness = 0;
            if (currentTarget == null)
            {
                currentTarget = myplayer;
                accompanymode = true;
                searchmode = false;
            }
            // Squared distance 100000, roughly 316 units: a player that far away takes priority
            // over any powerup just found.
            if ((myplayer.transform.position - transform.position).sqrMagnitude > 100000)
            {
                currentTarget = myplayer;
                accompanymode = true;
                searchmode = false;
            }
        }
    }

    public void FixedUpdate()
    {
        GameObject newTarget;
        // Since Random.value is in [0,1], anxiousness 100 succeeds almost always and 0 never does.
        if ((UnityEngine.Random.value * 100) < anxiousness)
        {
            anxiousness = 0;
            // Switching from a powerup to the player here leaves searchmode on, so UseSearchmode
            // then steers toward the player.
            if (currentTarget && currentTarget.tag == "powerup")
                currentTarget = playerOne;
            else
            {
                newTarget = GetTarget();
                if (newTarget)
                    if ((newTarget.transform.position - finderOne.transform.position).sqrMagnitude < 45000)
                    {
                        currentTarget = newTarget;
                        searchmode = true;
                        accompanymode = false;
                    }
                    else
                    {
                        accompanymode = true;
                        searchmode = false;
                    }
                else
                {
                    accompanymode = true;
                    searchmode = false;
                }
            }
        }
        else if (currentTarget)
        {
            // Per step the chance rises by 0.0002 on a powerup and 0.001 on the player, e.g. 0.2
            // and 1 after 1000 steps.
            if (currentTarget.tag == "powerup")
                anxiousness += 0.0002f;
            if (currentTarget == playerOne)
                anxiousness += 0.001f;
        }
        if (finderOne)
        {
            if (searchmode)
                UseSearchmode();
            if (accompanymode)
            {
                UseAccompanymode();
                // Forcing 100 makes the next roll nearly certain, so an accompanying finder looks
                // for powerups almost every step.
                anxiousness = 100;
            }
        }
        Vector3 oldpositionvector;
        float oldpositionangle;
        Vector3 finderpartsfront;
        Vector3 finderpartsnose;
        float frontbank;
        Vector3 frontangles;
        float nosebank;
        Vector3 noseangles;
        float playerpitch;
        Vector3 playerangles;
        // Runs before oldposition is overwritten below, so it sees the previous step's position.
        if (!RuntimeServices.EqualityOperator(oldposition, null))
        {
            oldpositionvector = oldposition - finderOne.transform.position;
            // Travel is along local +x, so the previous position sits near -right; the deviation
            // from that axis measures how fast the finder turns.
            oldpositionangle = Vector3.Angle(oldpositionvector, finderOne.transform.right * -1);
            finderpartsfront = oldposition - (finderOne.transform.position - finderOne.transform.forward);
            finderpartsnose = oldposition - (finderOne.transform.position + finderOne.transform.forward);
            if (!accompanymode)
            {
                // Nearness of the old position to the point one unit behind versus one unit ahead
                // along forward picks the bank side; a tie leaves the bank unchanged.
                if (finderpartsfront.sqrMagnitude < finderpartsnose.sqrMagnitude)
                {
                    // Five times the turn angle as a wrapped negative: 6 degrees gives 360 - 30 =
                    // 330.
                    frontbank = 360 - (oldpositionangle * 5);
                    frontangles = finderOneRotater.transform.localEulerAngles;
                    frontangles.x = frontbank;
                    finderOneRotater.transform.localEulerAngles = frontangles;
                }
                if (finderpartsfront.sqrMagnitude > finderpartsnose.sqrMagnitude)
                {
                    // Positive bank on this side: 6 degrees gives 30.
                    nosebank = 0 + (oldpositionangle * 5);
                    noseangles = finderOneRotater.transform.localEulerAngles;
                    noseangles.x = nosebank;
                    finderOneRotater.transform.localEulerAngles = noseangles;
                }
            }
            else
            {
                // When accompanying, the rotater takes the player's local x angle, except while
                // barrelrollleft or barrelrollright on the player's PlanebewegungRevIntro
                // component, read by name at run time, is set.
                if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "barrelrollleft"), false) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "barrelrollright"), false))
                {
                    playerpitch = playerOne.transform.localEulerAngles.x;
                    playerangles = finderOneRotater.transform.localEulerAngles;
                    playerangles.x = playerpitch;
                    finderOneRotater.transform.localEulerAngles = playerangles;
                }
            }
        }
        // Stored for the banking step of the next FixedUpdate.
        oldposition = finderOne.transform.position;
    }

    public GameObject GetTarget()
    {
        // Nearest tagged object to this component's transform by squared distance, or null if none
        // exist; the first of equally near entries wins.
        GameObject[] targets = GameObject.FindGameObjectsWithTag("powerup");
        GameObject closest = null;
        float nearestDistanceSqr = Mathf.Infinity;
        Vector3 currentPosition = transform.position;
        Vector3 directionToTarget;
        float dSqrToTarget;
        int index = 0;
        for (int count = targets.Length; index < count; index++)
        {
            directionToTarget = targets[index].transform.position - currentPosition;
            dSqrToTarget = directionToTarget.sqrMagnitude;
            if (dSqrToTarget < nearestDistanceSqr)
            {
                closest = targets[index];
                nearestDistanceSqr = dSqrToTarget;
            }
        }

        return closest;
    }

    public void UseSearchmode()
    {
        if (currentTarget)
        {
            // Advances every step before steering, regardless of how far off the target is.
            finderOne.transform.Translate(planespeed, 0, 0);
            Vector3 finderpartsfrontmode;
            Vector3 finderpartsnosemode;
            finderpartsfrontmode = currentTarget.transform.position - (finderOne.transform.position - finderOne.transform.forward);
            finderpartsnosemode = currentTarget.transform.position - (finderOne.transform.position + finderOne.transform.forward);
            float directionangle;
            // 0 to 180 degrees between the travel axis (right) and the target direction; 0 means
            // dead ahead.
            directionangle = Vector3.Angle(finderOne.transform.right, currentTarget.transform.position - finderOne.transform.position);
            // Positive yaw about y turns +x toward -z, so it is used when the target is nearer the
            // point one unit behind along forward.
            if (finderpartsfrontmode.sqrMagnitude < finderpartsnosemode.sqrMagnitude)
            {
                // Strict bounds mean exact edges like 80 or 5, and angles under 0.5, add no yaw
                // that step.
                if (directionangle > 150)
                    finderOne.transform.Rotate(0, planerotation * 1.2f, 0);
                if (directionangle > 120 && directionangle < 150)
                    finderOne.transform.Rotate(0, planerotation * 1.8f, 0);
                if (directionangle > 80 && directionangle < 120)
                    finderOne.transform.Rotate(0, planerotation * 1.2f, 0);
                if (directionangle > 50 && directionangle < 80)
                    finderOne.transform.Rotate(0, planerotation * 0.7f, 0);
                if (directionangle > 5 && directionangle < 50)
                    finderOne.transform.Rotate(0, planerotation * 0.4f, 0);
                if (directionangle > 0.5f && directionangle < 5)
                    finderOne.transform.Rotate(0, planerotation * 0.2f, 0);
            }
            // Negative-yaw side; its top band starts at 160, so 150 to 160 uses the 1.5 multiplier
            // here.
            if (finderpartsfrontmode.sqrMagnitude > finderpartsnosemode.sqrMagnitude)
            {
                if (directionangle > 160)
                    finderOne.transform.Rotate(0, planerotation * -1 * 2, 0);
                if (directionangle > 120 && directionangle < 160)
                    finderOne.transform.Rotate(0, planerotation * -1 * 1.5f, 0);
                if (directionangle > 80 && directionangle < 120)
                    finderOne.transform.Rotate(0, planerotation * -1, 0);
                if (directionangle > 50 && directionangle < 80)
                    finderOne.transform.Rotate(0, planerotation * -1 * 0.7f, 0);
                if (directionangle > 5 && directionangle < 50)
                    finderOne.transform.Rotate(0, planerotation * -1 * 0.4f, 0);
                if (directionangle > 0.5f && directionangle < 5)
                    finderOne.transform.Rotate(0, planerotation * -1 * 0.2f, 0);
            }
        }
    }

    public void UseAccompanymode()
    {
        float distance;
        float currentspeed;
        GameObject myplayer = playerOne;
        float newspeed = 0;
        // Slot is two units right of the player and five behind; finderpartsacc is the slot,
        // finderpartstarget the offset from the finder.
        Vector3 finderpartsacc = myplayer.transform.position + myplayer.transform.right * 2 - myplayer.transform.forward * 5;
        Vector3 finderpartstarget = myplayer.transform.position + myplayer.transform.right * 2 - myplayer.transform.forward * 5 - finderOne.transform.position;
        // Bands on squared distance with strict edges; exactly 10, 80, 130 or 430 matches none,
        // leaving newspeed 0 and the finder still for that step. myspeed is read by name from
        // PlanebewegungRevIntro.
        if (finderpartstarget.sqrMagnitude < 10)
            newspeed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "myspeed"), 2));
        if (finderpartstarget.sqrMagnitude > 10 && finderpartstarget.sqrMagnitude < 80)
        {
            distance = finderpartstarget.sqrMagnitude;
            currentspeed = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "myspeed"));
            // Half to full player speed across 10 to 80: myspeed 2 at distance 24 gives 2 - 2/140
            // * 56 = 1.2.
            newspeed = currentspeed - currentspeed / 2 / 70 * (70 - (distance - 10));
        }
        // Inside 80 to 130 the finder keeps pace with the player.
        if (finderpartstarget.sqrMagnitude > 80 && finderpartstarget.sqrMagnitude < 130)
            newspeed = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "myspeed"));
        if (finderpartstarget.sqrMagnitude > 130 && finderpartstarget.sqrMagnitude < 430)
        {
            distance = finderpartstarget.sqrMagnitude;
            currentspeed = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRevIntro"), "myspeed"));
            // Blends from player speed to planespeed over 130 to 430: myspeed 0.2, planespeed 0.8,
            // distance 205 gives 0.2 + 0.002 * 75 = 0.35.
            newspeed = currentspeed + (planespeed - currentspeed) / 300 * (distance - 130);
        }
        // Beyond 430 the finder uses its own planespeed.
        if (finderpartstarget.sqrMagnitude > 430)
            newspeed = planespeed;
        finderOne.transform.Translate(newspeed, 0, 0);
        Vector3 finderpartstargetnose;
        Vector3 finderpartsfront;
        float finderpartsangle;
        finderpartstargetnose = finderpartsacc - (finderOne.transform.position - finderOne.transform.forward);
        finderpartsfront = finderpartsacc - (finderOne.transform.position + finderOne.transform.forward);
        finderpartsangle = Vector3.Angle(finderOne.transform.right, finderpartstarget);
        // Same side test and yaw bands as search mode, with an extra 0.05 band for 0.1 to 1 degree
        // so it lines up closely; under 0.1 it does not yaw.
        if (finderpartstargetnose.sqrMagnitude < finderpartsfront.sqrMagnitude)
        {
            if (finderpartsangle > 150)
                finderOne.transform.Rotate(0, planerotation * 1.2f, 0);
            if (finderpartsangle > 120 && finderpartsangle < 150)
                finderOne.transform.Rotate(0, planerotation * 1.8f, 0);
            if (finderpartsangle > 80 && finderpartsangle < 120)
                finderOne.transform.Rotate(0, planerotation * 1.2f, 0);
            if (finderpartsangle > 50 && finderpartsangle < 80)
                finderOne.transform.Rotate(0, planerotation * 0.7f, 0);
            if (finderpartsangle > 5 && finderpartsangle < 50)
                finderOne.transform.Rotate(0, planerotation * 0.4f, 0);
            if (finderpartsangle > 1 && finderpartsangle < 5)
                finderOne.transform.Rotate(0, planerotation * 0.2f, 0);
            if (finderpartsangle > 0.1f && finderpartsangle < 1)
                finderOne.transform.Rotate(0, planerotation * 0.05f, 0);
        }
        if (finderpartstargetnose.sqrMagnitude > finderpartsfront.sqrMagnitude)
        {
            if (finderpartsangle > 160)
                finderOne.transform.Rotate(0, planerotation * -1 * 2, 0);
            if (finderpartsangle > 120 && finderpartsangle < 160)
                finderOne.transform.Rotate(0, planerotation * -1 * 1.5f, 0);
            if (finderpartsangle > 80 && finderpartsangle < 120)
                finderOne.transform.Rotate(0, planerotation * -1, 0);
            if (finderpartsangle > 50 && finderpartsangle < 80)
                finderOne.transform.Rotate(0, planerotation * -1 * 0.7f, 0);
            if (finderpartsangle > 5 && finderpartsangle < 50)
                finderOne.transform.Rotate(0, planerotation * -1 * 0.4f, 0);
            if (finderpartsangle > 1 && finderpartsangle < 5)
                finderOne.transform.Rotate(0, planerotation * -1 * 0.2f, 0);
            if (finderpartsangle > 0.1f && finderpartsangle < 1)
                finderOne.transform.Rotate(0, planerotation * -1 * 0.05f, 0);
        }
    }
}
