/*
 * Steers a transform found by name in Start either toward the nearest object tagged powerup or
 * into a trailing slot beside the player, and banks a child transform to match the turn. Update
 * refills currentTarget whenever it is empty. It falls back to the player when no powerup exists
 * or the player is far away. FixedUpdate rolls against anxiousness to decide when to re-pick a
 * target and sets searchmode or accompanymode. It then calls UseSearchmode or UseAccompanymode to
 * move and yaw the finder, and banks the rotater using the position saved in oldposition on the
 * previous step.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class FinderSecond : MonoBehaviour
{
    /// <summary>
    /// Percent chance per FixedUpdate of re-evaluating the target: a roll succeeds when
    /// Random.value * 100 is below it. It creeps up while chasing, is forced to 100 after each
    /// accompany step, and is zeroed when a roll succeeds or Update picks a target.
    /// </summary>
    public float anxiousness = 0;
    public GameObject currentTarget;
    /// <summary>
    /// Distance moved per FixedUpdate along the finder's local x axis in search mode, and the speed
    /// accompany mode falls back to when the finder is far behind the player.
    /// </summary>
    public float planespeed = 0.8f;
    /// <summary>
    /// Base yaw in degrees per FixedUpdate; the steering bands scale it, e.g. 3 * 0.4 = 1.2 degrees
    /// for a target 5 to 50 degrees off the travel axis.
    /// </summary>
    public float planerotation = 3;
    /// <summary>
    /// Finder position saved at the end of each FixedUpdate; the next step compares against it to
    /// measure how sharply the finder is turning.
    /// </summary>
    public Vector3 oldposition;
    public GameObject playerOne;
    /// <summary>
    /// finderOne is the transform that is moved and yawed; finderOneRotater only ever gets a new
    /// local x angle, for banking.
    /// </summary>
    public Transform finderOne;
    public Transform finderOneRotater;
    /// <summary>
    /// Every branch that changes these two sets them as an opposite pair, so normally exactly one
    /// movement routine runs per FixedUpdate.
    /// </summary>
    public bool searchmode = false;
    public bool accompanymode = true;

    public void Start()
    {
        // These lookups run once; if either finder object is missing, reading .transform on the
        // null result throws here.
        playerOne = GameObject.Find("PlaneNew");
        finderOne = GameObject.Find("PlanePenelopeBox").transform;
        finderOneRotater = GameObject.Find("PlanePenelope").transform;
    }

    public void Update()
    {
        // The player is looked up by name again every frame instead of reusing playerOne.
        GameObject myplayer = GameObject.Find("PlaneNew");
        // Only an empty target triggers a re-pick here, including one that was destroyed, since
        // Unity's == reports destroyed objects as null; switching between live targets happens in
        // FixedUpdate.
        if (currentTarget == null)
        {
            // Zeroing anxiousness means a freshly chosen target is kept until the chance builds up
            // again.
            currentTarget = GetTarget();
            anxiousness = 0;
            if (currentTarget == null)
            {
                currentTarget = myplayer;
                accompanymode = true;
                searchmode = false;
            }
            // 100000 is a squared distance, about 316 units; beyond it the player overrides any
            // powerup just chosen, so the finder heads back.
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
        // Random.value lies in [0,1], so an anxiousness of 100 makes the roll succeed almost every
        // step and 0 makes it never succeed.
        if ((UnityEngine.Random.value * 100) < anxiousness)
        {
            anxiousness = 0;
            // A successful roll while on a powerup swaps the target to the player but leaves the
            // mode flags untouched, so search mode keeps steering, now toward the player.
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
            // Without a successful roll the chance grows each step: 0.0002 on a powerup adds 0.1
            // after 500 steps, 0.001 on the player adds 1 after 1000 steps.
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
                // Forcing 100 after each accompany step makes the next roll nearly certain, so
                // while accompanying the finder checks for a powerup almost every step.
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
        // Banking compares the current position with the previous step's, so it must run before
        // oldposition is overwritten at the end of this method.
        if (!RuntimeServices.EqualityOperator(oldposition, null))
        {
            oldpositionvector = oldposition - finderOne.transform.position;
            // Movement runs along local +x, so the previous position lies roughly along -right;
            // the angle from that axis grows with the turn rate and is 0 when flying straight.
            oldpositionangle = Vector3.Angle(oldpositionvector, finderOne.transform.right * -1);
            finderpartsfront = oldposition - (finderOne.transform.position - finderOne.transform.forward);
            finderpartsnose = oldposition - (finderOne.transform.position + finderOne.transform.forward);
            if (!accompanymode)
            {
                // Whichever of the points one unit behind and one unit ahead along forward is
                // nearer the old position shows which side the path curves to, and that picks the
                // bank direction; equal distances change nothing.
                if (finderpartsfront.sqrMagnitude < finderpartsnose.sqrMagnitude)
                {
                    // Bank is five times the turn angle, written as a wrapped negative: an angle
                    // of 4 gives 360 - 20 = 340, that is -20 degrees.
                    frontbank = 360 - (oldpositionangle * 5);
                    frontangles = finderOneRotater.transform.localEulerAngles;
                    frontangles.x = frontbank;
                    finderOneRotater.transform.localEulerAngles = frontangles;
                }
                if (finderpartsfront.sqrMagnitude > finderpartsnose.sqrMagnitude)
                {
                    // Same magnitude on the other side: an angle of 4 gives a bank of 20.
                    nosebank = 0 + (oldpositionangle * 5);
                    noseangles = finderOneRotater.transform.localEulerAngles;
                    noseangles.x = nosebank;
                    finderOneRotater.transform.localEulerAngles = noseangles;
                }
            }
            else
            {
                // While accompanying, the rotater copies the player's local x angle instead,
                // unless either barrel roll flag on the player's PlanebewegungRev component, read
                // by name at run time, is set.
                if (RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRev"), "barrelrollleft"), false) && RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRev"), "barrelrollright"), false))
                {
                    playerpitch = playerOne.transform.localEulerAngles.x;
                    playerangles = finderOneRotater.transform.localEulerAngles;
                    playerangles.x = playerpitch;
                    finderOneRotater.transform.localEulerAngles = playerangles;
                }
            }
        }
        // Saved for the next FixedUpdate's banking step.
        oldposition = finderOne.transform.position;
    }

    public GameObject GetTarget()
    {
        // Returns the tagged object nearest this component's transform, comparing squared
        // distances to avoid square roots; returns null when none exist, and on ties keeps the
        // earlier array entry.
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
            // The finder advances planespeed along local x every step before steering, whatever
            // the angle.
            finderOne.transform.Translate(planespeed, 0, 0);
            Vector3 finderpartsfrontmode;
            Vector3 finderpartsnosemode;
            finderpartsfrontmode = currentTarget.transform.position - (finderOne.transform.position - finderOne.transform.forward);
            finderpartsnosemode = currentTarget.transform.position - (finderOne.transform.position + finderOne.transform.forward);
            float directionangle;
            // Angle between the travel axis (right) and the direction to the target, from 0 to
            // 180; 0 means heading straight at it.
            directionangle = Vector3.Angle(finderOne.transform.right, currentTarget.transform.position - finderOne.transform.position);
            // A target nearer the point one unit behind along forward lies on the -forward side,
            // and a positive yaw about y swings +x toward -z, that is toward it.
            if (finderpartsfrontmode.sqrMagnitude < finderpartsnosemode.sqrMagnitude)
            {
                // Bands use strict comparisons, so exact edges such as 120 or 50, and any angle
                // below 0.5, add no yaw that step; the largest multiplier, 1.8, sits in the 120 to
                // 150 band.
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
            // Mirror case with negative yaw; its top band starts at 160, so an angle between 150
            // and 160 takes the 1.5 multiplier here.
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
        // The slot is two units to the player's right and five behind; finderpartsacc is that
        // point and finderpartstarget the offset from the finder to it.
        Vector3 finderpartsacc = myplayer.transform.position + myplayer.transform.right * 2 - myplayer.transform.forward * 5;
        Vector3 finderpartstarget = myplayer.transform.position + myplayer.transform.right * 2 - myplayer.transform.forward * 5 - finderOne.transform.position;
        // Speed comes from squared-distance bands with strict edges; exactly 10, 80, 130 or 430
        // matches none and leaves newspeed 0, so the finder holds still that step. Player speed is
        // myspeed read by name from PlanebewegungRev.
        if (finderpartstarget.sqrMagnitude < 10)
            newspeed = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRev"), "myspeed"), 2));
        if (finderpartstarget.sqrMagnitude > 10 && finderpartstarget.sqrMagnitude < 80)
        {
            distance = finderpartstarget.sqrMagnitude;
            currentspeed = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRev"), "myspeed"));
            // Ramps from half to full player speed across 10 to 80: with myspeed 1 and distance
            // 45, 1 - 1/140 * 35 = 0.75.
            newspeed = currentspeed - currentspeed / 2 / 70 * (70 - (distance - 10));
        }
        // Between 80 and 130 the finder matches the player's speed exactly.
        if (finderpartstarget.sqrMagnitude > 80 && finderpartstarget.sqrMagnitude < 130)
            newspeed = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRev"), "myspeed"));
        if (finderpartstarget.sqrMagnitude > 130 && finderpartstarget.sqrMagnitude < 430)
        {
            distance = finderpartstarget.sqrMagnitude;
            currentspeed = RuntimeServices.UnboxSingle(RuntimeServices.GetProperty(playerOne.GetComponent("PlanebewegungRev"), "myspeed"));
            // Ramps from player speed toward planespeed across 130 to 430, halfway at 280: myspeed
            // 0.4 and planespeed 0.8 give 0.6.
            newspeed = currentspeed + (planespeed - currentspeed) / 300 * (distance - 130);
        }
        // Far behind, the finder flies at its own planespeed whatever the player does.
        if (finderpartstarget.sqrMagnitude > 430)
            newspeed = planespeed;
        finderOne.transform.Translate(newspeed, 0, 0);
        Vector3 finderpartstargetnose;
        Vector3 finderpartsfront;
        float finderpartsangle;
        finderpartstargetnose = finderpartsacc - (finderOne.transform.position - finderOne.transform.forward);
        finderpartsfront = finderpartsacc - (finderOne.transform.position + finderOne.transform.forward);
        finderpartsangle = Vector3.Angle(finderOne.transform.right, finderpartstarget);
        // Same side test and yaw bands as search mode, plus a finest 0.05 band between 0.1 and 1
        // degree so the finder settles closer on the slot; below 0.1 no yaw is applied.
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
