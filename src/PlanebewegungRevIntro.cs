/*
 * Flies a player aircraft in a Unity scene and moves the camera that follows it. Each physics step
 * moves playerBox forward by myspeed, eases speed and turn back toward rest values, refills the
 * trick gauge and health, counts down shot cooldowns and button windows, and reads held keys and
 * axes for steering, speed and firing. Update reads single key presses. It toggles a start menu,
 * counts repeated taps that start tricks and spend the gauge, loads scenes by number key and opens
 * a shop. Each trick flag set there is played out one physics step at a time by its trick method,
 * which clears the flag when its step count ends. UseCamera follows the plane and shifts toward
 * nearby tagged enemies, blending over nine calls whenever their count changes.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlanebewegungRevIntro : MonoBehaviour
{
    /// <summary>
    /// Distance playerBox moves along its local x axis in each physics step. It also sets the
    /// camera's lead and height in UseCamera.
    /// </summary>
    public float myspeed;
    public float maxspeed;
    public float minspeed;
    /// <summary>
    /// Recomputed in every active step as the midpoint of minspeed and maxspeed. That is 0.6 with
    /// the defaults, so the 0.7 set in the constructor never takes effect once control starts.
    /// </summary>
    public float middlespeed;
    public float acceleration;
    public float turncapability;
    public float myrotation;
    public float axisrotation;
    /// <summary>
    /// Trick gauge, kept between 0 and 100. Tricks need more than 50, 60 or 65 of it and spend that
    /// amount unless cheatmode is true.
    /// </summary>
    public float trickbar;
    public float trickrefresh;
    public int shootspeedtype1;
    public int shootspeedtype2;
    public int shootspeedtype3;
    /// <summary>
    /// Shot cooldowns counted in physics steps. The shot methods fire only at 0 and then reload
    /// these from the shootspeedtype values.
    /// </summary>
    public int shootcounter;
    public int shootcounter2;
    /// <summary>
    /// Alternates between 0 and 1 so machine-gun rounds spawn ahead of and behind the firing point
    /// in turn.
    /// </summary>
    public int sideswitcher;
    public bool cheatmode;
    public float health;
    public float armor;
    public float healthmax;
    public int shoottype;
    /// <summary>
    /// Grows by 0.02 per camera update while enemies are near and shrinks by 5% per update. It
    /// raises the camera and scales how far the enemy offset pulls it.
    /// </summary>
    public float upammount;
    public Vector3 olddirectionvector;
    /// <summary>
    /// Camera offset used by the previous UseCamera call. It is the start point of each blend and
    /// the value that decays when no enemies are near.
    /// </summary>
    public Vector3 olddistancevector;
    public int oldenemycounter;
    public bool changesequence;
    public int changesequencecounter;
    /// <summary>
    /// Nine fixed interpolation points from the old offset to the new enemy offset, taken one per
    /// camera update while changesequence is true.
    /// </summary>
    public Vector3 enemychangesequence1;
    public Vector3 enemychangesequence2;
    public Vector3 enemychangesequence3;
    public Vector3 enemychangesequence4;
    public Vector3 enemychangesequence5;
    public Vector3 enemychangesequence6;
    public Vector3 enemychangesequence7;
    public Vector3 enemychangesequence8;
    public Vector3 enemychangesequence9;
    /// <summary>
    /// Each lock gates its own part of the input. alllocked blocks all FixedUpdate control,
    /// axislocked blocks steering and everything in Update after the menu key, and speciallocked
    /// blocks firing and the d, a and w tricks.
    /// </summary>
    public bool axislocked;
    public bool speciallocked;
    public bool alllocked;
    /// <summary>
    /// Number of physics steps after alllocked clears before the plane responds and starts climbing
    /// to height 10.
    /// </summary>
    public int startsequencedelay;
    public int startsequencecounter;
    public bool started;
    /// <summary>
    /// Tap windows. The first counter opens a 20-step window on a press, and the second opens once
    /// a press lands inside it. A press while both are open triggers the trick.
    /// </summary>
    public int ybuttoncounter;
    public int xbuttoncounter;
    public int bbuttoncounter;
    public int abuttoncounter;
    public int ybuttoncounter2;
    public int xbuttoncounter2;
    public int bbuttoncounter2;
    public int abuttoncounter2;
    public bool barrelrollleft;
    public int barrelrollleftsteps;
    public bool barrelrollright;
    public int barrelrollrightsteps;
    public bool splitturn;
    public bool splitturntypeone;
    public bool splitturntypetwo;
    public int splitturnstepsone;
    public int splitturnstepstwo;
    public bool dive;
    public int divesteps;
    /// <summary>
    /// Per-step vertical push shared by Dive and Blow. Each reset to a different start value when
    /// it finishes.
    /// </summary>
    public float diveammount;
    public bool divespeciallock;
    public bool blow;
    public bool camerarunning;
    public bool pausiert;
    public GameObject Bullet;
    public GameObject ShotgunBullet;
    public GameObject Missile;
    public GameObject Missiles;
    public Transform playerOne;
    public Transform playerBox;
    public Transform playerCam;
    public GameObject startMenu;
    public int timeframecounter;
    public bool demomode;

    /// <summary>
    /// Unity replaces these defaults with any values serialized on the component. myspeed starts
    /// nonzero, so playerBox moves from the first physics step.
    /// </summary>
    public PlanebewegungRevIntro()
    {
        this.myspeed = 0.5f;
        this.maxspeed = 0.9f;
        this.minspeed = 0.3f;
        this.middlespeed = 0.7f;
        this.acceleration = 0.01f;
        this.turncapability = 2;
        this.myrotation = 0;
        this.axisrotation = 0;
        this.trickbar = 0;
        this.trickrefresh = 0.12f;
        this.shootspeedtype1 = 5;
        this.shootspeedtype2 = 50;
        this.shootspeedtype3 = 7;
        this.shootcounter = 0;
        this.shootcounter2 = 0;
        this.sideswitcher = 0;
        this.cheatmode = true;
        this.health = 100;
        this.armor = 0;
        this.healthmax = 100;
        this.shoottype = 1;
        this.upammount = 0f;
        this.olddirectionvector = new Vector3(0f, 0f, 0f);
        this.olddistancevector = new Vector3(0f, 0f, 0f);
        this.oldenemycounter = 0;
        this.changesequence = false;
        this.changesequencecounter = 0;
        this.axislocked = true;
        this.speciallocked = true;
        this.alllocked = true;
        this.startsequencedelay = 500;
        this.startsequencecounter = 0;
        this.started = false;
        this.ybuttoncounter = 0;
        this.xbuttoncounter = 0;
        this.bbuttoncounter = 0;
        this.abuttoncounter = 0;
        this.ybuttoncounter2 = 0;
        this.xbuttoncounter2 = 0;
        this.bbuttoncounter2 = 0;
        this.abuttoncounter2 = 0;
        this.barrelrollleft = false;
        this.barrelrollleftsteps = 0;
        this.barrelrollright = false;
        this.barrelrollrightsteps = 0;
        this.splitturn = false;
        this.splitturntypeone = false;
        this.splitturntypetwo = false;
        this.splitturnstepsone = 0;
        this.splitturnstepstwo = 0;
        this.dive = false;
        this.divesteps = 0;
        this.diveammount = 4;
        this.divespeciallock = false;
        this.blow = false;
        this.camerarunning = true;
        this.pausiert = false;
        this.timeframecounter = 0;
        this.demomode = false;
    }

    /// <summary>
    /// Runs once per physics step, and every per-step amount below counts in these steps. Update
    /// and the trick methods depend on the counters and decays applied here.
    /// </summary>
    public void FixedUpdate()
    {
        // Forward motion and the camera run even while locked, paused or before start. Only a
        // speed of exactly 0 stops both.
        if (myspeed != 0f)
        {
            playerBox.transform.Translate(myspeed, 0, 0);
            UseCamera();
        }
        if (!alllocked)
        {
            // Counts up until it passes the delay and then stays at startsequencedelay + 1, so the
            // later tests stay true.
            if (!started && !(startsequencecounter > startsequencedelay))
                startsequencecounter = checked(startsequencecounter + 1);
            // After the delay, playerBox climbs 0.5 per step. The test that ends the climb reads
            // this object's own height, then pins playerBox at y = 10 and sets started.
            if (!started && !(startsequencecounter < startsequencedelay))
            {
                if (playerBox.transform.position.y < 10)
                    playerBox.transform.Translate(0, 0.5f, 0);
                if (!(transform.position.y < 10))
                {
                    Vector3 boxPosition = playerBox.transform.position;
                    boxPosition.y = 10;
                    playerBox.transform.position = boxPosition;
                    started = true;
                }
            }
            // The control block needs the delay to have run out and pausiert to be false, but not
            // started, so steering works during the climb.
            if (playerBox != null && !pausiert && !(startsequencecounter < startsequencedelay))
            {
                middlespeed = (maxspeed - minspeed) / 2 + minspeed;
                // Speed drifts toward middlespeed: down 1.2% or up 2.5% per step, stopping once
                // the next step would cross it. For example, 0.9 becomes 0.8892 after one step.
                if (myspeed * 0.988f > middlespeed)
                    myspeed *= 0.988f;
                if (myspeed * 1.025f < middlespeed)
                    myspeed *= 1.025f;
                // Yaw is applied only strictly inside ±14. Beyond that, one 7-degree turn is
                // applied and the value is clamped, so a value of exactly 14 turns nothing in that
                // step.
                if (myrotation < 14 && myrotation > -14)
                    playerBox.transform.Rotate(0, myrotation, 0);
                if (myrotation > 14)
                {
                    playerBox.transform.Rotate(0, 7, 0);
                    myrotation = 14;
                }
                if (myrotation < -14)
                {
                    playerBox.transform.Rotate(0, -7, 0);
                    myrotation = -14;
                }
                // myrotation loses 8% and axisrotation loses 3% per step, so turning and banking
                // die out once input stops.
                myrotation *= 0.92f;
                axisrotation *= 0.97f;
                // Adds 0.12 per step and caps at 100, so an empty gauge needs 834 steps to fill.
                if (trickbar + trickrefresh < 100)
                    trickbar += trickrefresh;
                else
                    trickbar = 100;
                // Regenerates 0.005 per step only while the result stays below healthmax, and
                // clamps health at 0 from below.
                if (health + 0.005f < healthmax)
                    health += 0.005f;
                if (!(health > 0))
                    health = 0;
                if (shootcounter > 0)
                    shootcounter = checked(shootcounter - 1);
                if (shootcounter2 > 0)
                    shootcounter2 = checked(shootcounter2 - 1);
                // Outside rolls and split turns, the plane's local x angle follows -axisrotation
                // and its z angle is zeroed. During those tricks both are left alone so the trick
                // rotations can build up.
                if (!barrelrollleft && !barrelrollright && !splitturn)
                {
                    Vector3 planeAngles = playerOne.transform.localEulerAngles;
                    planeAngles.x = axisrotation * -1;
                    playerOne.transform.localEulerAngles = planeAngles;
                    planeAngles = playerOne.transform.localEulerAngles;
                    planeAngles.z = 0;
                    playerOne.transform.localEulerAngles = planeAngles;
                }
                // divespeciallock, held by Dive and Blow, pauses rolls and split turns, which
                // resume their step counts when it clears.
                if (barrelrollleft && !divespeciallock)
                    BarrelRollLeft();
                if (barrelrollright && !divespeciallock)
                    BarrelRollRight();
                if (splitturn && !divespeciallock)
                    Splitturn();
                if (dive)
                    Dive();
                if (blow)
                    Blow();
                // These countdowns close the tap windows that Update opens. A window of 20 lasts
                // 20 physics steps, however many frames run in that time.
                if (ybuttoncounter > 0)
                    ybuttoncounter = checked(ybuttoncounter - 1);
                if (xbuttoncounter > 0)
                    xbuttoncounter = checked(xbuttoncounter - 1);
                if (bbuttoncounter > 0)
                    bbuttoncounter = checked(bbuttoncounter - 1);
                if (abuttoncounter > 0)
                    abuttoncounter = checked(abuttoncounter - 1);
                if (ybuttoncounter2 > 0)
                    ybuttoncounter2 = checked(ybuttoncounter2 - 1);
                if (xbuttoncounter2 > 0)
                    xbuttoncounter2 = checked(xbuttoncounter2 - 1);
                if (bbuttoncounter2 > 0)
                    bbuttoncounter2 = checked(bbuttoncounter2 - 1);
                if (abuttoncounter2 > 0)
                    abuttoncounter2 = checked(abuttoncounter2 - 1);
                // Analog steering with a 0.4 dead zone. At full right (1.0) and turncapability 2,
                // myrotation gains 0.45 and axisrotation gains 1.15 per step.
                if (Input.GetAxis("Horizontal") != 0f && !axislocked)
                {
                    if (Input.GetAxis("Horizontal") > 0.4f)
                    {
                        myrotation += (Input.GetAxis("Horizontal") - 0.1f) / turncapability;
                        axisrotation += Input.GetAxis("Horizontal") * 1.15f;
                    }
                    if (Input.GetAxis("Horizontal") < -0.4f)
                    {
                        myrotation += (Input.GetAxis("Horizontal") + 0.1f) / turncapability;
                        axisrotation += Input.GetAxis("Horizontal") * 1.15f;
                    }
                }
                // Joystick buttons 16 to 19 mirror the s, d, a and w keys. Buttons 17 and 18 slide
                // playerBox 0.2 sideways along its local z axis instead of turning it.
                if (Input.GetKey(KeyCode.Joystick1Button16) && myspeed - acceleration > minspeed)
                    myspeed -= acceleration;
                if (Input.GetKey(KeyCode.Joystick1Button17) && !axislocked)
                    playerBox.transform.Translate(new Vector3(0, 0, -0.2f), Space.Self);
                if (Input.GetKey(KeyCode.Joystick1Button18) && !axislocked)
                    playerBox.transform.Translate(new Vector3(0, 0, 0.2f), Space.Self);
                // Speed rises only while the result stays strictly between minspeed and maxspeed.
                // A boost above maxspeed can't be pushed further and just decays.
                if (Input.GetKey(KeyCode.Joystick1Button19) && myspeed + acceleration < maxspeed && myspeed + acceleration > minspeed)
                    myspeed += acceleration;
                // Fires on an analog value above 0.4 or the right mouse button. shoottype 4 fires
                // the machine gun and also the missile volley whenever shootcounter2 is 0.
                if (!speciallocked)
                    if (Input.GetAxis("Fire") != 0f || Input.GetKey(KeyCode.Mouse1))
                        if (Input.GetAxis("Fire") > 0.4f || Input.GetKey(KeyCode.Mouse1))
                        {
                            if (shoottype == 1)
                                ShootMachineGun();
                            if (shoottype == 2)
                                ShootShotGun();
                            if (shoottype == 3)
                                ShootMissile();
                            if (shoottype == 4 && shootcounter2 == 0)
                                ShootMissiles();
                            if (shoottype == 4)
                                ShootMachineGun();
                        }
                // Keyboard controls: w and s change speed like the joystick buttons, while a and d
                // turn in fixed steps of 0.3 and bank in steps of 1.2.
                if (Input.GetKey("w") && myspeed + acceleration < maxspeed && myspeed + acceleration > minspeed)
                    myspeed += acceleration;
                if (Input.GetKey("a") && !axislocked)
                {
                    myrotation -= 0.3f;
                    axisrotation -= 1.2f;
                }
                if (Input.GetKey("d") && !axislocked)
                {
                    myrotation += 0.3f;
                    axisrotation += 1.2f;
                }
                if (Input.GetKey("s") && myspeed - acceleration > minspeed)
                    myspeed -= acceleration;
            }
        }
    }

    /// <summary>
    /// Runs once per rendered frame using GetKeyDown, so each press counts once here. The tap
    /// windows, though, count down in FixedUpdate.
    /// </summary>
    public void Update()
    {
        // Flips the "running" property of a component found by name, using Boo's late-bound
        // property access. Escape or joystick button 9 does this, whatever the locks.
        if (Input.GetKeyDown(KeyCode.Joystick1Button9) || Input.GetKeyDown(KeyCode.Escape))
            RuntimeServices.SetProperty(startMenu.GetComponent("GUIMenuStartmenuIntro"), "running", !RuntimeServices.ToBool(RuntimeServices.GetProperty(startMenu.GetComponent("GUIMenuStartmenuIntro"), "running")));
        if (!axislocked)
        {
            if (Input.GetKeyDown(KeyCode.Joystick1Button16) || Input.GetKeyDown("s"))
            {
                if (abuttoncounter > 0 && trickbar > 65)
                {
                    if (abuttoncounter > 0 && abuttoncounter2 > 0 && trickbar > 65)
                    {
                        if (!splitturn)
                        {
                            splitturntypeone = true;
                            if (!cheatmode)
                                trickbar -= 65;
                        }
                        splitturn = true;
                        abuttoncounter = 0;
                        abuttoncounter2 = 0;
                    }
                    abuttoncounter2 = 20;
                }
                abuttoncounter = 20;
            }
            if (!speciallocked)
            {
                // Right barrel roll uses the same triple-tap scheme with a cost of 60. Every
                // trigger charges, even if a roll is already running.
                if (Input.GetKeyDown(KeyCode.Joystick1Button17) || Input.GetKeyDown("d"))
                {
                    if (bbuttoncounter > 0 && trickbar > 60)
                    {
                        if (bbuttoncounter > 0 && bbuttoncounter2 > 0 && trickbar > 60)
                        {
                            barrelrollright = true;
                            bbuttoncounter = 0;
                            bbuttoncounter2 = 0;
                            if (!cheatmode)
                                trickbar -= 60;
                        }
                        bbuttoncounter2 = 20;
                    }
                    bbuttoncounter = 20;
                }
                if (Input.GetKeyDown(KeyCode.Joystick1Button18) || Input.GetKeyDown("a"))
                {
                    if (xbuttoncounter > 0 && trickbar > 60)
                    {
                        if (xbuttoncounter > 0 && xbuttoncounter2 > 0 && trickbar > 60)
                        {
                            barrelrollleft = true;
                            xbuttoncounter = 0;
                            if (!cheatmode)
                                trickbar -= 60;
                        }
                        xbuttoncounter2 = 20;
                    }
                    xbuttoncounter = 20;
                }
                // Speed boost: a triple tap adds 2.5 to myspeed at a cost of 50. FixedUpdate then
                // trims it by 1.2% per step back toward middlespeed, so 0.6 becomes 3.1 and falls
                // from there.
                if (Input.GetKeyDown(KeyCode.Joystick1Button19) || Input.GetKeyDown("w"))
                {
                    if (ybuttoncounter > 0 && trickbar > 50)
                    {
                        if (ybuttoncounter > 0 && ybuttoncounter2 > 0 && trickbar > 50)
                        {
                            myspeed += 2.5f;
                            ybuttoncounter = 0;
                            if (!cheatmode)
                                trickbar -= 50;
                        }
                        ybuttoncounter2 = 20;
                    }
                    ybuttoncounter = 20;
                }
            }
            // Number keys load scenes by build index. Key 1 loads index 1 and key 2 loads index 0;
            // keys 3 to 9 load index key − 1, and key 0 loads 9.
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
            // The y, x and c keys all open the same shop menu by setting running to true on it.
            if (Input.GetKeyDown("y"))
                RuntimeServices.SetProperty(GameObject.Find("HUDShop").GetComponent("GUIMenuShop"), "running", true);
            if (Input.GetKeyDown("x"))
                RuntimeServices.SetProperty(GameObject.Find("HUDShop").GetComponent("GUIMenuShop"), "running", true);
            if (Input.GetKeyDown("c"))
                RuntimeServices.SetProperty(GameObject.Find("HUDShop").GetComponent("GUIMenuShop"), "running", true);
        }
    }

    /// <summary>
    /// Runs one step of a 24-step roll per physics step. Each step pins speed to minspeed, slides
    /// 0.8 along local z and spins playerOne 15 degrees about x, 360 degrees in all. Steps 1–11
    /// rise by 11 down to 1 for 66 units, step 12 holds, and steps 13–23 fall by 1 to 11, so the
    /// height ends where it began.
    /// </summary>
    public void BarrelRollLeft()
    {
        myspeed = minspeed;
        playerBox.transform.Translate(new Vector3(0, 0, 0.8f), Space.Self);
        playerOne.transform.Rotate(15, 0, 0);
        barrelrollleftsteps = checked(barrelrollleftsteps + 1);
        if (barrelrollleftsteps < 12)
            playerBox.transform.Translate(0, 12 - barrelrollleftsteps, 0, Space.World);
        if (barrelrollleftsteps > 12 && barrelrollleftsteps < 24)
            playerBox.transform.Translate(0, (barrelrollleftsteps - 12) * -1, 0, Space.World);
        if (barrelrollleftsteps == 24)
        {
            barrelrollleft = false;
            barrelrollleftsteps = 0;
            myspeed = minspeed;
        }
    }

    /// <summary>
    /// Mirror of BarrelRollLeft: it slides and spins the other way, with the same height profile
    /// and the same 24-step end.
    /// </summary>
    public void BarrelRollRight()
    {
        myspeed = minspeed;
        playerBox.transform.Translate(new Vector3(0, 0, -0.8f), Space.Self);
        playerOne.transform.Rotate(-15, 0, 0);
        barrelrollrightsteps = checked(barrelrollrightsteps + 1);
        if (barrelrollrightsteps < 12)
            playerBox.transform.Translate(0, 12 - barrelrollrightsteps, 0, Space.World);
        if (barrelrollrightsteps > 12 && barrelrollrightsteps < 24)
            playerBox.transform.Translate(0, (barrelrollrightsteps - 12) * -1, 0, Space.World);
        if (barrelrollrightsteps == 24)
        {
            barrelrollright = false;
            barrelrollrightsteps = 0;
            myspeed = minspeed;
        }
    }

    /// <summary>
    /// Two 18-step phases. Phase one yaws playerBox 10 degrees about z per step, 180 in all, and
    /// rises by 9 − step/2, 76.5 units in all. Its last step hands over to phase two, which then
    /// runs in the same call because it is tested afterwards.
    /// </summary>
    public void Splitturn()
    {
        if (splitturntypeone)
        {
            myspeed = minspeed * 2;
            playerBox.transform.Rotate(0, 0, 10f);
            splitturnstepsone = checked(splitturnstepsone + 1);
            playerBox.transform.Translate(0, 9f - splitturnstepsone / 2f, 0, Space.World);
            if (splitturnstepsone == 18)
            {
                Vector3 boxAngles = playerBox.transform.localEulerAngles;
                boxAngles.x = 0;
                playerBox.transform.localEulerAngles = boxAngles;
                splitturntypetwo = true;
                splitturntypeone = false;
                splitturnstepsone = 0;
            }
        }
        if (splitturntypetwo)
        {
            // Phase two pitches 180 degrees back at 10 per step. It pulls the height 1/18 of the
            // way to 10 and drops step/2 more each step, then snaps the angles to 0 and the height
            // to 10 and clears the flags.
            myspeed = minspeed * 2;
            playerBox.transform.Rotate(-10, 0, 0);
            float newHeight = playerBox.transform.position.y - (playerBox.transform.position.y - 10) / 18;
            Vector3 boxPosition = playerBox.transform.position;
            boxPosition.y = newHeight;
            playerBox.transform.position = boxPosition;
            splitturnstepstwo = checked(splitturnstepstwo + 1);
            playerBox.transform.Translate(0, splitturnstepstwo / 2f * -1, 0, Space.World);
            if (splitturnstepstwo == 18)
            {
                Vector3 boxAngles = playerBox.transform.localEulerAngles;
                boxAngles.x = 0f;
                playerBox.transform.localEulerAngles = boxAngles;
                boxAngles = playerBox.transform.localEulerAngles;
                boxAngles.z = 0f;
                playerBox.transform.localEulerAngles = boxAngles;
                boxPosition = playerBox.transform.position;
                boxPosition.y = 10;
                playerBox.transform.position = boxPosition;
                splitturn = false;
                splitturntypetwo = false;
                splitturnstepstwo = 0;
            }
        }
    }

    /// <summary>
    /// The vertical push is 2 − diveammount, with diveammount shrinking 15% per step. From 4, the
    /// box moves −2, then −1.4 and so on, and rises again once diveammount falls below 2.
    /// </summary>
    public void Dive()
    {
        divespeciallock = true;
        playerBox.transform.Translate(new Vector3(0, 2 - diveammount, 0), Space.Self);
        diveammount *= 0.85f;
        // Ends once the box is back above 9.7, pins it at 10 and releases the trick lock.
        // Resetting to 20 makes the next dive start with a drop of 18.
        if (playerBox.transform.position.y > 9.7f)
        {
            Vector3 boxPosition = playerBox.transform.position;
            boxPosition.y = 10;
            playerBox.transform.position = boxPosition;
            divespeciallock = false;
            dive = false;
            diveammount = 20f;
        }
    }

    /// <summary>
    /// Mirror of Dive: the push is diveammount − 2, decaying 8% per step. It ends only while the
    /// height is strictly between 8 and 12, then resets the amount to 30.
    /// </summary>
    public void Blow()
    {
        divespeciallock = true;
        playerBox.transform.Translate(new Vector3(0, -2 + diveammount, 0), Space.Self);
        diveammount *= 0.92f;
        if (playerBox.transform.position.y < 12)
            if (playerBox.transform.position.y > 8)
            {
                Vector3 boxPosition = playerBox.transform.position;
                boxPosition.y = 10;
                playerBox.transform.position = boxPosition;
                divespeciallock = false;
                blow = false;
                diveammount = 30f;
            }
    }

    /// <summary>
    /// Called from FixedUpdate after each forward move while myspeed is nonzero. The camera target
    /// depends on speed, upammount and the offset computed here.
    /// </summary>
    public void UseCamera()
    {
        if (camerarunning)
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
            // Compares squared distances, so only enemies within about 89.4 units (√8000) count as
            // near.
            int maxSqrDistance = 8000;
            Vector3 cameraOffset = new Vector3(0f, 0f, 0f);
            Vector3 enemyPositionSum = new Vector3(0f, 0f, 0f);
            int nearEnemyCount = 0;
            for (int i = 0; i < enemies.Length; i = checked(i + 1))
            {
                Vector3 toEnemy = enemies[i].transform.position - transform.position;
                float sqrDistance = toEnemy.sqrMagnitude;
                if (sqrDistance < maxSqrDistance)
                {
                    enemyPositionSum += enemies[i].transform.position;
                    nearEnemyCount = checked(nearEnemyCount + 1);
                }
            }
            if (nearEnemyCount != 0)
            {
                // Offset from this object to the average position of the near enemies.
                cameraOffset = new Vector3(enemyPositionSum.x / nearEnemyCount, enemyPositionSum.y / nearEnemyCount, enemyPositionSum.z / nearEnemyCount) - transform.position;
                upammount += 0.02f;
            }
            // A change in the near count starts a blend only if none is running. The nine points
            // step from 10% to 90% of the new offset and are fixed when the blend begins.
            if (nearEnemyCount != 0 && !(nearEnemyCount == oldenemycounter) && !changesequence)
            {
                enemychangesequence1 = cameraOffset * 0.1f + olddistancevector * 0.9f;
                enemychangesequence2 = cameraOffset * 0.2f + olddistancevector * 0.8f;
                enemychangesequence3 = cameraOffset * 0.3f + olddistancevector * 0.7f;
                enemychangesequence4 = cameraOffset * 0.4f + olddistancevector * 0.6f;
                enemychangesequence5 = cameraOffset * 0.5f + olddistancevector * 0.5f;
                enemychangesequence6 = cameraOffset * 0.6f + olddistancevector * 0.4f;
                enemychangesequence7 = cameraOffset * 0.7f + olddistancevector * 0.3f;
                enemychangesequence8 = cameraOffset * 0.8f + olddistancevector * 0.2f;
                enemychangesequence9 = cameraOffset * 0.9f + olddistancevector * 0.1f;
                changesequence = true;
                changesequencecounter = 0;
            }
            // Uses one blend point per call, replacing the raw offset. The ninth point ends the
            // blend, and the next change in count can start a new one.
            if (changesequence)
            {
                if (changesequencecounter == 0)
                {
                    cameraOffset = enemychangesequence1;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 1)
                {
                    cameraOffset = enemychangesequence2;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 2)
                {
                    cameraOffset = enemychangesequence3;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 3)
                {
                    cameraOffset = enemychangesequence4;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 4)
                {
                    cameraOffset = enemychangesequence5;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 5)
                {
                    cameraOffset = enemychangesequence6;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 6)
                {
                    cameraOffset = enemychangesequence7;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 7)
                {
                    cameraOffset = enemychangesequence8;
                    changesequencecounter = checked(changesequencecounter + 1);
                }
                else if (changesequencecounter == 8)
                {
                    cameraOffset = enemychangesequence9;
                    changesequencecounter = 0;
                    changesequence = false;
                }
            }
            // Tested after the blend, so with no enemies near, this 1% decay of the previous
            // offset replaces any blend step.
            if (nearEnemyCount == 0)
            {
                cameraOffset.x = olddistancevector.x * 0.99f;
                cameraOffset.y = olddistancevector.y * 0.99f;
                cameraOffset.z = olddistancevector.z * 0.99f;
            }
            // The camera moves 5% of the gap to its target per call, scaled by Time.deltaTime ×
            // 60. The target lies ahead along the plane's local x by myspeed × 30 − upammount ×
            // 20, at height 200 + (100/0.7) × myspeed + upammount × 140, plus the enemy offset
            // times upammount. At myspeed 0.7 and upammount 0, that height is 300.
            playerCam.transform.position = playerCam.transform.position + (playerOne.transform.TransformPoint(new Vector3(myspeed * 30 - upammount * 20, 0, 0)) - playerOne.transform.position + new Vector3(playerOne.transform.position.x, 200 + 100 / 0.7f * myspeed + upammount * 140, playerOne.transform.position.z) - playerCam.transform.position + cameraOffset * upammount) * 0.05f * (Time.deltaTime * 60);
            upammount *= 0.95f;
            // Stores what this call used, including a blended value, as the base for the next
            // call's blend or decay.
            olddistancevector = cameraOffset;
            oldenemycounter = nearEnemyCount;
        }
        // Demo handling runs only through this method, so only while myspeed is nonzero. Holding p
        // stops the follow logic and moves the camera up 4 and along x by 1 per call.
        if (demomode)
        {
            timeframecounter = checked(timeframecounter + 1);
            if (Input.GetKey("p"))
            {
                camerarunning = false;
                Vector3 camPosition = playerCam.transform.position;
                camPosition.y = camPosition.y + 4f;
                playerCam.transform.position = camPosition;
                camPosition = playerCam.transform.position;
                camPosition.x = camPosition.x + 1f;
                playerCam.transform.position = camPosition;
            }
        }
    }

    /// <summary>
    /// Fires one bullet 2 units ahead of this object with a cooldown of shootspeedtype3 steps.
    /// </summary>
    public void ShootMachineGunSingle()
    {
        if (shootcounter == 0)
        {
            UnityEngine.Object.Instantiate(Bullet, transform.position + transform.forward * 2f, transform.rotation);
            shootcounter = shootspeedtype3;
        }
    }

    /// <summary>
    /// Spawns each bullet 2 units below this object and alternately 2 units ahead or behind along
    /// its forward axis. Each shot reloads the cooldown with shootspeedtype1, 5 steps by default.
    /// </summary>
    public void ShootMachineGun()
    {
        if (shootcounter == 0)
        {
            if (sideswitcher == 0)
            {
                UnityEngine.Object.Instantiate(Bullet, transform.position + transform.forward * 2f - transform.up * 2f, transform.rotation);
                sideswitcher = 1;
            }
            else
            {
                UnityEngine.Object.Instantiate(Bullet, transform.position - transform.forward * 2f - transform.up * 2f, transform.rotation);
                sideswitcher = 0;
            }
            shootcounter = shootspeedtype1;
        }
    }

    /// <summary>
    /// Spawns 24 pellets in one shot. Seven pairs sit 7 units to the right with yaw from −18 to +18
    /// in 6-degree steps, and five pairs sit 5 units right with yaw from −10 to +10 in 5-degree
    /// steps. The cooldown is then shootspeedtype2, 50 steps by default.
    /// </summary>
    public void ShootShotGun()
    {
        if (shootcounter == 0)
        {
            for (int i = 0; i < 7; i = checked(i + 1))
            {
                UnityEngine.Object.Instantiate(ShotgunBullet, transform.position + transform.forward * 2f + transform.right * 7f - transform.up, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + checked(6 * i) - 18, transform.eulerAngles.z));
                UnityEngine.Object.Instantiate(ShotgunBullet, transform.position - transform.forward * 2f + transform.right * 7f - transform.up, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + checked(6 * i) - 18, transform.eulerAngles.z));
            }
            for (int j = 0; j < 5; j = checked(j + 1))
            {
                UnityEngine.Object.Instantiate(ShotgunBullet, transform.position + transform.forward * 2f + transform.right * 5f - transform.up, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + checked(5 * j) - 10, transform.eulerAngles.z));
                UnityEngine.Object.Instantiate(ShotgunBullet, transform.position - transform.forward * 2f + transform.right * 5f + transform.up, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y + checked(5 * j) - 10, transform.eulerAngles.z));
            }
            shootcounter = shootspeedtype2;
        }
    }

    /// <summary>
    /// Fires the alternating Bullet exactly as ShootMachineGun does, plus a Missile on its own
    /// shootcounter2 cooldown of shootspeedtype3 steps.
    /// </summary>
    public void ShootMissile()
    {
        if (shootcounter == 0)
        {
            if (sideswitcher == 0)
            {
                UnityEngine.Object.Instantiate(Bullet, transform.position + transform.forward * 2f - transform.up * 2f, transform.rotation);
                sideswitcher = 1;
            }
            else
            {
                UnityEngine.Object.Instantiate(Bullet, transform.position - transform.forward * 2f - transform.up * 2f, transform.rotation);
                sideswitcher = 0;
            }
            shootcounter = shootspeedtype1;
        }
        if (shootcounter2 == 0)
        {
            // Reads sideswitcher after the bullet above may already have flipped it in this call.
            if (sideswitcher == 0)
                UnityEngine.Object.Instantiate(Missile, transform.position + transform.forward * 2f - transform.up, transform.rotation);
            else
                UnityEngine.Object.Instantiate(Missile, transform.position - transform.forward * 2f - transform.up, transform.rotation);
            shootcounter2 = shootspeedtype3;
        }
    }

    /// <summary>
    /// Has no cooldown check of its own, so the caller tests shootcounter2 before calling. It then
    /// sets a 40-step cooldown.
    /// </summary>
    public void ShootMissiles()
    {
        UnityEngine.Object.Instantiate(Missiles, transform.position, transform.rotation);
        shootcounter2 = 40;
    }

    public void Main() {}
}
