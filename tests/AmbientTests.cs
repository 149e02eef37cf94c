/*
 * Runs scenes of ambient scripts through hundreds of engine steps and checks where things end up.
 * Each test calls World.Reset, builds objects with World.Obj and scripts with World.Add, advances
 * with Engine.Step or Engine.Steps, then asserts positions, angles, colours and counters. Every
 * test ends by asserting Engine.Errors is empty, so an error recorded during the run fails it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AmbientTests
{
    /// <summary>
    /// Builds a body segment at the position of the object ahead and points its script at that
    /// object, so segments chain: the third follows the second, which follows the head.
    /// </summary>
    static aalsegmentskript Segment(string name, GameObject ahead)
    {
        var segment = World.Obj(name, ahead.transform.position);
        var script = World.Add<aalsegmentskript>(segment);
        script.MySegment = segment;
        script.TargetSegment = ahead;
        return script;
    }

    [Fact]
    public void EelsSwimWithSegmentsBehindBoidsFlockTrafficFliesThingsSpinLampsFlickerAndTheEdgePushesBack()
    {
        World.Reset();
        World.Add<Aalskript>(World.Obj("Eel"));
        var head = World.Obj("Aalsegment1", new Vector3(0, -50, 0));
        var second = Segment("Aalsegment2", head);
        var third = Segment("Aalsegment3", second.gameObject);
        World.Add<AalskriptNew>(World.Obj("EelNew"));
        var headNew = World.Obj("AalsegmentNew1", new Vector3(0, -50, 50));
        var target = World.Obj("Target", new Vector3(20, 0, 0));
        var boids = Enumerable.Range(0, 3).Select(i => World.Obj("Boid" + i, new Vector3(0, i, 0), "Boid")).ToArray();
        foreach (var boid in boids) World.Add<Boid>(boid);
        var dummy = World.Obj("PlaneDummy", new Vector3(0, 100, 0));
        var npc = World.Add<NPCFirst>(World.Obj("NPC", new Vector3(0, 100, 430)));
        var drifter = World.Add<Dummyplane>(World.Obj("Drifter", new Vector3(0, 80, 0)));
        var rumflieger = World.Add<NPCRumflieger>(World.Obj("Rumflieger", new Vector3(0, 20, 0)));
        rumflieger.racingArray = new[] { new Vector3(20, 20, 0), new Vector3(20, 20, 20), new Vector3(0, 20, 20) };
        var windmill = World.Add<Rotater>(World.Obj("Windmill"));
        var propeller = World.Add<Rotater2>(World.Obj("Propeller"));
        var lamp = World.Obj("Lamp");
        World.Add<Renderer>(lamp);
        World.Add<Flickerscript>(lamp);
        var box = World.Obj("PlaneNewBox", new Vector3(1000, 10, 0));
        World.Obj("PlaneNew", new Vector3(1000, 10, 0), "player", box, collider: 2);
        var penelope = World.Obj("PlanePenelopeBox", new Vector3(1000, 10, 20), collider: 2);
        var edge = World.Obj("Edge", new Vector3(1000, 10, 0), collider: 30);
        edge.transform.rotation = Quaternion.Euler(0, 270, 0);
        World.Add<Randscript>(edge);
        World.Obj("MainCamera");
        World.Add<Showerscript>(World.Obj("Shower"));

        // path keeps the head's position after every step so segment positions can be compared
        // with where the head was earlier; waypoints keeps each new counter value, starting from
        // 0.
        var path = new List<Vector3>();
        var waypoints = new List<int> { 0 };
        for (int step = 0; step < 480; step++)
        {
            Engine.Step();
            path.Add(head.transform.position);
            if (waypoints.LastOrDefault() != rumflieger.counter) waypoints.Add(rumflieger.counter);
            // Step 400 is the only point where the emission is read mid-run; by the end it must
            // have gone from 0.05 to 0.02.
            if (step == 400) Assert.Equal(0.05f, lamp.renderer.material.GetColor("_Emission").r);
        }

        // path[199] is the head after 200 steps: the expectation is a move from x 0 to x 60 at
        // unchanged height and depth.
        Assert.True((path[199] - new Vector3(60, -50, 0)).magnitude < 0.01f);
        Assert.True(path[479].z > 10);
        // Each segment trails the one ahead by 99 steps: after step 479 the second sits where the
        // head was after step 380, and the third, two links back, where it was after step 281.
        Assert.Equal(path[479 - 99], second.transform.position);
        Assert.Equal(path[479 - 198], third.transform.position);
        Assert.Equal(360 - 57f, headNew.transform.eulerAngles.y, 0);
        Assert.All(boids, b => Assert.True((b.transform.position - target.transform.position).magnitude < 4));
        Assert.True((npc.transform.position - dummy.transform.position).magnitude < 425);
        // Three waypoints are reached in order, then the counter wraps back to the first.
        Assert.Equal(new[] { 0, 1, 2, 0 }, waypoints);
        // Constant-rate expectations: drifter x is 0.6 * 480 = 288, windmill yaw 0.2 * 480 = 96,
        // and propeller yaw 6 * 480 = 2880, eight full turns, so 0 after the modulo.
        Assert.Equal(0.6f * 480, drifter.transform.position.x, 1);
        Assert.Equal(0.2f * 480, windmill.transform.eulerAngles.y, 1);
        Assert.Equal(6f * 480 % 360, propeller.transform.eulerAngles.y, 1);
        Assert.Equal(new Color(1, 1, 1, 1), lamp.renderer.material.color);
        Assert.Equal(0.02f, lamp.renderer.material.GetColor("_Emission").r);
        Assert.True(box.transform.position.x < 900 && penelope.transform.position.x < 900);

        // Removing the head must remove the segment behind it within two steps while the third
        // survives, and the third must go one step later.
        Object.Destroy(head);
        Engine.Steps(2);
        Assert.False(second);
        Assert.True(third);
        Engine.Step();
        Assert.False(third);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BoidsFarFromTheOriginFlyToTheTargetSideBySide()
    {
        World.Reset();
        World.Obj("Target", new Vector3(100.5f, 0, 1000));
        var first = World.Obj("Boid0", new Vector3(100, 0, 0), "Boid");
        var second = World.Obj("Boid1", new Vector3(101, 0, 0), "Boid");
        World.Add<Boid>(first);
        World.Add<Boid>(second);

        Engine.Steps(20);

        Assert.True(first.transform.position.z > 1);
        Assert.InRange(Vector3.Distance(first.transform.position, second.transform.position), 0.9f, 1.1f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheThirdEelWaitsItsDelaySteersForItsTargetAndDivesNearIt()
    {
        World.Reset();
        var eel = World.Add<AalskriptThird>(World.Obj("Eel"));
        var head = World.Obj("AalsegmentNew1", new Vector3(0, -50, 0));
        var target = World.Obj("AalTarget", new Vector3(500, -50, 0));

        // The head must stay put for 299 steps; after 549 it must be within 440 of a target that
        // started 500 away, and by 699 it must be diving below y -55.
        Engine.Steps(299);
        Assert.Equal(new Vector3(0, -50, 0), head.transform.position);
        Engine.Steps(250);
        Assert.False(eel.descent);
        Assert.True((head.transform.position - target.transform.position).magnitude < 440);
        Engine.Steps(150);
        Assert.True(eel.descent);
        Assert.True(head.transform.position.y < -55);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TenThousandStepsWithoutAKeyReturnToTheTitleAndAKeyRestartsTheCount()
    {
        World.Reset();
        var idle = World.Add<Idlenessscript>(World.Obj("Idleness"));
        bool title = false;
        Engine.RegisterLevel(0, () => title = true);

        Engine.Steps(100);
        Input.SetKey(KeyCode.Joystick1Button3, true);
        Engine.Step();
        Input.SetKey(KeyCode.Joystick1Button3, false);
        // After the key step the count reads 1; the following 9999 steps must not load level 0,
        // and the very next one must.
        Assert.Equal(1, idle.idlecounter);
        Engine.Steps(9999);
        Assert.False(title);
        Engine.Step();
        Assert.True(title);
        Assert.Empty(Engine.Errors);
    }
}
