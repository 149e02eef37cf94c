/*
 * Drives the player plane controllers with scripted steps and input, and checks the results. The
 * tests cover take-off, settled speed, steering, barrel rolls, split turns, boost, trick-bar cost,
 * the diver and blower zones, the older controllers, and the crash-and-reload path. Each test
 * starts from World.Reset and builds its scene. It then advances Engine steps while setting axes
 * or keys on Input, and reads back the controller's public fields and transforms. Hold and
 * TapThrice are the two input helpers, and every test ends by asserting that Engine.Errors stayed
 * empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlyingTests
{
    [Fact]
    public void PlaneTakesOffSettlesItsSpeedSteersThrottlesBrakesStrafesAndTheCameraFollows()
    {
        World.Reset();
        var rev = World.Plane();
        var box = rev.playerBox;
        var camera = GameObject.Find("MainCamera").transform;

        // The plane stays on the ground for the first 499 steps; 21 more steps set started and
        // lift the box to height 10.
        Engine.Steps(499);
        Assert.Equal(0, box.position.y);
        Engine.Steps(21);
        Assert.True(rev.started);
        Assert.Equal(10, box.position.y);

        // After 100 steps of flight the speed has settled in a narrow band near 0.45. The camera
        // must be near a lead point that moves ahead and up with speed: at 0.45 that point is 13.5
        // ahead in x and 200 + 64.3 = 264.3 high.
        Engine.Steps(100);
        Assert.InRange(rev.myspeed, 0.45f, 0.4555f);
        var lead = new Vector3(box.position.x + rev.myspeed * 30, 200 + 100 / 0.7f * rev.myspeed, box.position.z);
        Assert.InRange((camera.position - lead).magnitude, 0, 10);

        // Twenty steps of full right stick must turn the box's yaw into 10..90 degrees, drift it
        // to negative z, and bank the inner plane so its local x angle sits in 270..359.
        Input.SetAxis("Horizontal", 1);
        Engine.Steps(20);
        Input.SetAxis("Horizontal", 0);
        Assert.InRange(box.eulerAngles.y, 10, 90);
        Assert.True(box.position.z < 0);
        Assert.InRange(rev.playerOne.localEulerAngles.x, 270, 359);

        // Holding button 19 for 50 steps raises speed into 0.6..0.7, and then holding button 16
        // for 100 steps brakes it to about 0.2.
        Hold(KeyCode.Joystick1Button19, 50);
        Assert.InRange(rev.myspeed, 0.6f, 0.7f);

        Hold(KeyCode.Joystick1Button16, 100);
        Assert.InRange(rev.myspeed, 0.19f, 0.22f);

        // Button 18 strafes. The displacement is measured along the box's forward axis, which is
        // sideways because the split-turn test reads the heading from box.right. Ten steps must
        // give 2 units, which is 0.2 per step.
        var before = box.position;
        Hold(KeyCode.Joystick1Button18, 10);
        Assert.Equal(2, Vector3.Dot(box.position - before, box.forward), 2);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CameraBlendsOverNineStepsWhenAnEnemyComesNearAndNotAgainWhileTheCountHolds()
    {
        World.Reset();
        var rev = World.Plane();
        World.Obj("Enemy", new Vector3(20, 0, 0), "enemy");
        // The blend flag is counted over 30 steps with an enemy 20 units off. Exactly 8 steps must
        // report it, so the blend neither stays on nor restarts while the enemy is still there.
        Assert.Equal(8, Enumerable.Range(0, 30).Count(_ => { Engine.Step(); return rev.changesequence; }));

        // Repeats the check on the intro controller, whose plane is built by hand: the box is the
        // parent, the camera sits at height 300, and the speed is preset to 0.5.
        World.Reset();
        var box = World.Obj("PlaneNewBox", new Vector3(0, 10, 0));
        var planeObject = World.Obj("PlaneNew", new Vector3(0, 10, 0), "player", box);
        var intro = World.Add<PlanebewegungRevIntro>(planeObject);
        intro.playerOne = planeObject.transform;
        intro.playerBox = box.transform;
        intro.playerCam = World.Obj("MainCamera", new Vector3(0, 300, 0)).transform;
        intro.myspeed = 0.5f;
        World.Obj("Enemy", new Vector3(20, 10, 0), "enemy");
        Assert.Equal(8, Enumerable.Range(0, 30).Count(_ => { Engine.Step(); return intro.changesequence; }));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TappedKeysRollSplitTurnAndBoostAndTheZonesDiveAndLiftThePlane()
    {
        World.Reset();
        var rev = World.Plane();
        // With no start delay, 600 steps leave the plane airborne with enough trick bar for the
        // tricks below.
        rev.startsequencedelay = 0;
        var box = rev.playerBox;
        Engine.Steps(600);

        var start = box.position;
        // Three quick taps of q start a left roll. The box climbs to 76 by step 11, is back at 10
        // by step 23, and ends 19.2 further along z.
        TapThrice("q");
        Assert.True(rev.barrelrollleft);
        Engine.Steps(11);
        Assert.Equal(76, box.position.y, 3);
        Engine.Steps(12);
        Assert.False(rev.barrelrollleft);
        Assert.Equal(10, box.position.y, 3);
        Assert.Equal(19.2f, box.position.z - start.z, 1);

        start = box.position;
        TapThrice("d");
        Engine.Steps(23);
        Assert.False(rev.barrelrollright);
        Assert.InRange(box.position.z - start.z, -20.5f, -18.5f);

        // A split turn ends level at height 10 with box.right reversed, so its dot product with
        // the old heading is -1.
        var heading = box.right;
        TapThrice("s");
        Assert.True(rev.splitturn);
        Engine.Steps(35);
        Assert.False(rev.splitturn);
        Assert.Equal(10, box.position.y, 3);
        Assert.Equal(-1, Vector3.Dot(heading, box.right), 2);

        // Fly keeps the lowest or highest box height seen over 100 steps. The diver must pull the
        // box below -50 and the blower must lift it above 50, and each leaves the plane at 10 with
        // its flag cleared.
        World.Add<RaceDiverscript>(World.Obj("Diver", box.position, collider: 3));
        var low = Fly(100, System.Math.Min);
        Assert.True(low < -50, "lowest " + low);
        Assert.False(rev.dive);
        Assert.Equal(10, box.position.y);

        World.Add<RaceBlowerscript>(World.Obj("Blower", box.position, collider: 3));
        var high = Fly(100, System.Math.Max);
        Assert.True(high > 50, "highest " + high);
        Assert.False(rev.blow);
        Assert.Equal(10, box.position.y);

        // Three taps of w boost the speed into 2.5..3.
        TapThrice("w");
        Assert.InRange(rev.myspeed, 2.5f, 3);
        Assert.Empty(Engine.Errors);

        float Fly(int steps, System.Func<float, float, float> pick)
        {
            float seen = box.position.y;
            for (int i = 0; i < steps; i++)
            {
                Engine.Step();
                seen = pick(seen, box.position.y);
            }
            return seen;
        }
    }

    [Fact]
    public void TricksWantThreeTapsInsideTheWindowAndATrickBarFullEnoughForTheirCost()
    {
        World.Reset();
        var rev = World.Plane();
        rev.startsequencedelay = 0;
        // With cheat mode off, tricks are paid from the trick bar, and 25 steps after start the
        // bar cannot afford a roll.
        rev.cheatmode = false;
        Engine.Steps(25);
        TapThrice("q");
        Assert.False(rev.barrelrollleft);

        // Three taps 20 steps apart fall outside the tap window and start nothing.
        Engine.Steps(500);
        for (int i = 0; i < 3; i++)
        {
            World.Tap("q");
            Engine.Steps(20);
        }
        Assert.False(rev.barrelrollleft);

        var bar = rev.trickbar;
        // A left roll charges 60, offset by six trickrefresh increments. Thirty steps later the
        // bar is still too low for a right roll.
        TapThrice("q");
        Assert.True(rev.barrelrollleft);
        Assert.Equal(bar - 60 + 6 * rev.trickrefresh, rev.trickbar, 3);
        Engine.Steps(30);
        TapThrice("d");
        Assert.False(rev.barrelrollright);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void OlderControllersFlyOnTheirOwnKeys()
    {
        World.Reset();
        var plane = World.Obj("PlaneNew").transform;
        var camera = World.Obj("MainCamera").transform;
        // Sixty steps of full throttle, right turn and fire give the older controller a speed of
        // 0.85..0.9, a turned yaw, ten bullets and a camera height of 50..61. One tap of button 17
        // then boosts it past 2.5.
        var alt = World.Add<PlanebewegungAlt>(plane.gameObject);
        alt.Bullet = World.Prefab("Bullet", "bullet", 0);
        Input.SetAxis("Vertical", 1);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Fire", 1);
        Engine.Steps(60);
        Input.Release();
        Assert.InRange(alt.myspeed, 0.85f, 0.9f);
        Assert.InRange(plane.eulerAngles.y, 10, 180);
        Assert.Equal(10, GameObject.FindGameObjectsWithTag("bullet").Length);
        Assert.InRange(camera.position.y, 50, 61);
        World.Tap("joystick1button17");
        Assert.True(alt.myspeed > 2.5f);

        World.Reset();
        plane = World.Obj("PlaneNew").transform;
        World.Obj("MainCamera");
        World.Obj("Direction");
        // The newer controller, turning left for 60 steps, ends facing about 180 degrees and then
        // moves toward negative x by more than 0.7 per step.
        var neu = World.Add<PlanebewegungNew>(plane.gameObject);
        Input.SetAxis("Horizontal", -1);
        Engine.Steps(60);
        Assert.InRange(plane.eulerAngles.y, 178, 182);
        Assert.InRange(neu.myspeed, 0.75f, 0.85f);
        var x = plane.position.x;
        Engine.Step();
        Assert.True(plane.position.x < x - 0.7f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShotDownPlaneCrashesShowsTheDeathScreenAndReturnReloadsTheLevel()
    {
        World.Reset();
        PlanebewegungRev rev = null;
        // Level 3's builder stores the plane it creates in rev, so comparing rev with crashed
        // shows whether the level was loaded again.
        Engine.RegisterLevel(3, () =>
        {
            rev = World.Plane();
            rev.startsequencedelay = 0;
        });
        Engine.Load(3);
        var crashed = rev;
        var death = crashed.DeathObject.GetComponent<Deathanimation>();
        Engine.Steps(30);
        // With health 10, one enemy shot placed on the plane kills it in a single step. The speed
        // drops to 0.01, three explosion clones appear and the death animation runs.
        crashed.health = 10;
        var shot = World.Add<BulletskriptEnemy>(World.Obj("EnemyShot", crashed.transform.position, collider: 1));
        shot.explosion = World.Prefab("Flash", collider: 0);
        Engine.Step();

        Assert.True(crashed.dies);
        Assert.Equal(0.01f, crashed.myspeed);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == "Explosion(Clone)"));
        Assert.True(death.running);
        // After 60 more steps health is 0, the plane graphic has faded out and the black overlay
        // is drawn. Pressing return at this point does not reload.
        Engine.Steps(60);
        Assert.Equal(0, crashed.health);
        Assert.True(crashed.graphic1.GetComponent<Renderer>().material.color.a <= 0);
        Assert.Contains(death.blacklay, World.Textures());
        World.Tap("return");
        Assert.Same(crashed, rev);

        // Once the last animation frame shows, return reloads the level. rev is then a new plane
        // with full health, and the old one compares false because Unity treats destroyed objects
        // as null.
        Engine.Steps(340);
        Assert.Contains(death.animation4, World.Textures());
        World.Tap("return");
        Assert.NotSame(crashed, rev);
        Assert.False(crashed);
        Assert.Equal(100, rev.health);
        Assert.False(rev.dies);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Keeps the key down for the given number of steps, then releases it.
    /// </summary>
    static void Hold(KeyCode key, int steps)
    {
        Input.SetKey(key, true);
        Engine.Steps(steps);
        Input.SetKey(key, false);
    }

    /// <summary>
    /// Three taps in a row, close enough together for tricks to count them.
    /// </summary>
    static void TapThrice(string key)
    {
        for (int i = 0; i < 3; i++) World.Tap(key);
    }
}
