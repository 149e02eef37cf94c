/*
 * Checks the HUD ring manager, which points rings at enemies and fixed targets and fades them in
 * and out on f, and also the HUD's screen overlays. Rings builds the plane, a HUD object that
 * follows it, and six child rings. Each ring has a Renderer, so Alpha can read its material
 * colour. The tests place enemies around the plane, toggle the rings with f, and read yaw and
 * alpha back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Creates a child ring at the HUD's position and gives it the Renderer that the fade reads
    /// before adding the ring script.
    /// </summary>
    static T Ring<T>(GameObject hud, string name) where T : Component, new()
    {
        var ring = World.Obj(name, hud.transform.position, parent: hud);
        World.Add<Renderer>(ring);
        return World.Add<T>(ring);
    }

    static float Alpha(Component ring) => ring.renderer.material.color.a;

    static float Yaw(Component ring) => ring.transform.eulerAngles.y;

    /// <summary>The plane, and the HUD that follows it: the ring manager with its six rings as children.</summary>
    static HUDRingmanager Rings(out HUDRingEnemy[] enemy, out HUDRingPenelope penelope, out HUDRingHome home, out HUDRingRace race)
    {
        World.Obj("PlaneNew", new Vector3(0, 10, 0), "player");
        var hud = World.Obj("HUD", new Vector3(0, 5, 0));
        World.Add<HUDLocation>(hud);
        var manager = World.Add<HUDRingmanager>(hud);
        enemy = new[] { 1, 2, 3 }.Select(n => Ring<HUDRingEnemy>(hud, "EnemyRing" + n)).ToArray();
        penelope = Ring<HUDRingPenelope>(hud, "PenelopeRing");
        home = Ring<HUDRingHome>(hud, "HomeRing");
        race = Ring<HUDRingRace>(hud, "RaceRing");
        manager.EnemyRing1 = enemy[0].gameObject;
        manager.EnemyRing2 = enemy[1].gameObject;
        manager.EnemyRing3 = enemy[2].gameObject;
        manager.PenelopeRing = penelope.gameObject;
        manager.HomeRing = home.gameObject;
        manager.RaceRing = race.gameObject;
        // The three targets sit due east, south and west of the HUD, so their rings should face
        // 90, 180 and 270 degrees.
        penelope.targetPenelope = World.Obj("PlanePenelopeBox", new Vector3(30, 5, 0)).transform;
        home.targetHome = World.Obj("Home", new Vector3(0, 5, -500)).transform;
        race.targetRacepoint = World.Obj("Racepoint", new Vector3(-300, 5, 0)).transform;
        return manager;
    }

    [Fact]
    public void RingsTrackEnemiesAndTargetsAndFadeOnFWhileFramesHelpAndFpsAreDrawn()
    {
        World.Reset();
        var manager = Rings(out var enemy, out var penelope, out var home, out var race);
        // Enemies 100 units east, north and west get the three enemy rings, and the enemy 400 away
        // gets none.
        var a = World.Obj("EnemyA", new Vector3(100, 5, 0), "enemy");
        World.Obj("EnemyFar", new Vector3(0, 5, 400), "enemy");
        var b = World.Obj("EnemyB", new Vector3(0, 5, 100), "enemy");
        var c = World.Obj("EnemyC", new Vector3(-100, 5, 0), "enemy");
        var gui = World.Obj("GUI");
        World.Add<GUIBack>(gui).Needle01Texture = World.Tex("back");
        World.Add<GUIFront>(gui).Needle01Texture = World.Tex("front");
        World.Add<GUIMenuFront>(gui).Needle01Texture = World.Tex("menuframe");
        World.Add<Xboxmock>(gui).graphic = World.Tex("controller");
        var fps = World.Add<GUIText>(gui);
        World.Add<NewBehaviourScript>(gui);

        // The first f hands out targets but does not activate the rings. Clearing radarlocked lets
        // the second f fade them in over 49 steps.
        World.Tap("f");
        Assert.Equal(new[] { a.transform, b.transform, c.transform }, enemy.Select(r => r.targetEnemy));
        Assert.False(manager.activating);
        manager.radarlocked = false;
        World.Tap("f");
        Engine.Steps(49);

        var rings = new Component[] { enemy[0], enemy[1], enemy[2], penelope, home, race };
        Assert.True(manager.currentactivated);
        // The expected yaws follow from the positions: A east is 90, B north is 0, C west is 270,
        // followed by the three fixed targets.
        Assert.Equal(new[] { 90f, 0, 270, 90, 180, 270 }, rings.Select(Yaw), (x, y) => System.Math.Abs(x - y) < 0.01);
        Assert.All(new Component[] { enemy[0], enemy[1], enemy[2], home, race }, r => Assert.True(Alpha(r) > 0.999f));
        // The Penelope ring, 30 away, is expected at 0.297 - 0.21 = 0.087 alpha while the other
        // rings are fully shown.
        Assert.Equal(0.00033f * 900 - 0.0001f * 2100, Alpha(penelope), 3);
        var shown = enemy.Select(Alpha).ToArray();

        // A third f deactivates the rings. Each enemy ring's alpha drops by exactly 1 from its
        // shown value, and the fixed-target rings go to 0.
        World.Tap("f");
        Engine.Steps(49);
        Assert.False(manager.currentactivated);
        Assert.Equal(shown.Select(x => x - 1), enemy.Select(Alpha), (x, y) => System.Math.Abs(x - y) < 0.001);
        Assert.Equal(new[] { 0f, 0, 0 }, new Component[] { penelope, home, race }.Select(Alpha));

        // The HUD follows the plane's x and z but keeps its own height of 5.
        GameObject.Find("PlaneNew").transform.position = new Vector3(40, 10, 7);
        Engine.Step();
        Assert.Equal(new Vector3(40, 5, 7), manager.transform.position);
        Assert.Equal(new[] { "back", "front", "menuframe" }, World.Textures().Select(t => t.name));
        // The menu frame must be drawn third at this rect, the fps label must read 50.00, and
        // button 15 toggles the controller graphic on and off.
        Assert.Equal(new Rect(287, 164, 450, 350), Engine.Drawn[2].rect);
        Assert.Equal(50f.ToString("f2"), fps.text);
        World.Tap("joystick1button15");
        Assert.Contains("controller", World.Textures().Select(t => t.name));
        World.Tap("joystick1button15");
        Assert.DoesNotContain("controller", World.Textures().Select(t => t.name));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EnemyRingsLetGoOfEnemiesThatFlyOffOrDieAndAreHandedOthersNeverTwiceTheSame()
    {
        World.Reset();
        var manager = Rings(out var enemy, out _, out _, out _);
        var a = World.Obj("EnemyA", new Vector3(100, 5, 0), "enemy");
        var b = World.Obj("EnemyB", new Vector3(0, 5, 100), "enemy");
        var c = World.Obj("EnemyC", new Vector3(-100, 5, 0), "enemy");
        manager.radarlocked = false;
        World.Tap("f");

        // A moves out to 200, B is destroyed and D appears. Within 5 steps the rings drop A and B
        // and hold C and D, each only once.
        a.transform.position = new Vector3(200, 5, 0);
        Object.Destroy(b);
        var d = World.Obj("EnemyD", new Vector3(0, 5, -100), "enemy");
        Engine.Steps(5);

        var held = enemy.Select(r => r.targetEnemy).Where(t => t != null).ToArray();
        Assert.Equal(new[] { c.transform, d.transform }, held.OrderBy(t => t.name));
        Assert.Empty(Engine.Errors);
    }
}
