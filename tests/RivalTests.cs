/*
 * Checks the eel miner rival and the companion planes. Miner builds the miner with its magnet,
 * talker, faces, lines and shot prefab, and Hit fires copies of the player's bullet onto it.
 * Companion resets the level with a flying plane and places a companion box beside it. Escort
 * checks that the companion follows the plane, detours to cargo and comes back.
 */
using UnityEngine;
using Xunit;

public class RivalTests
{
    static EelminerskriptFirst Miner(Vector3 position)
    {
        var miner = World.Obj("Eelminer", position, "eelminer", collider: 3);
        var script = World.Add<EelminerskriptFirst>(miner);
        script.magnet = World.Obj("EelMagnet", position, parent: miner);
        World.Add<Renderer>(script.magnet);
        World.Add<Suckscript>(script.magnet);
        script.talker = World.Obj("Talker");
        World.Add<GUITalker>(script.talker);
        script.eelMinerFace = World.Tex("eelminer");
        script.penelopeFace = World.Tex("penelope");
        script.hitText = "Hey!";
        script.pissedText = "That does it!";
        script.shot = World.Prefab("MinerShot");
        World.Obj("PlaneDummy", position);
        return script;
    }

    [Fact]
    public void EelMinerStealsTheNearestCargoAnswersHitsWithLinesAndTurnsOnThePlayer()
    {
        World.Reset();
        var plane = World.Plane(new Vector3(0, 10, 0));
        var money = World.Money();
        // Cargo 30 from the miner is picked over cargo 80 away. After 120 steps the magnet is
        // active, and 180 more steps take the near cargo without paying the player and retarget
        // the far one.
        var miner = Miner(new Vector3(0, 8, 40));
        var near = World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(30, 0, 40), "powerup", collider: 1));
        var far = World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(-80, 0, 40), "powerup", collider: 1));

        Engine.Steps(120);
        Assert.Same(near.gameObject, miner.currentTarget);
        Assert.True(miner.magnet.GetComponent<Suckscript>().magnetactive);
        Engine.Steps(180);
        Assert.False(near);
        Assert.Equal(0, money.money);
        Assert.Same(far.gameObject, miner.currentTarget);

        // The lines escalate with hits: 1 bullet brings hitText with the miner's face, 5 more
        // bring angryText with Penelope's face, and 15 more bring pissedText.
        Hit(miner, plane, 1);
        Assert.Contains("Hey!", World.Labels());
        Assert.Contains(miner.eelMinerFace, World.Textures());
        Hit(miner, plane, 5);
        Assert.Contains(miner.angryText, World.Labels());
        Assert.Contains(miner.penelopeFace, World.Textures());
        Hit(miner, plane, 15);
        Assert.Contains("That does it!", World.Labels());
        // After those 21 bullets health is 880 and the miner targets the player's box. It must
        // fire within 100 steps with its right axis within 10 degrees of the plane.
        Assert.Equal(880, miner.health);
        Assert.Same(GameObject.Find("PlaneNewBox"), miner.currentTarget);
        for (int i = 0; i < 100 && !GameObject.Find("MinerShot(Clone)"); i++) Engine.Step();
        Assert.True(GameObject.Find("MinerShot(Clone)"));
        Assert.True(Vector3.Angle(miner.transform.right, plane.transform.position - miner.transform.position) < 10);
        Assert.Empty(Engine.Errors);
    }

    static void Hit(EelminerskriptFirst miner, PlanebewegungRev plane, int bullets)
    {
        // Bullets spawn on the miner's position, and 2 steps let them hit.
        for (int i = 0; i < bullets; i++) Object.Instantiate(plane.Bullet, miner.transform.position, miner.transform.rotation);
        Engine.Steps(2);
    }

    [Fact]
    public void CompanionEscortsThePlaneAndBreaksOffForNearbyCargo()
    {
        Escort<FinderSecond>();
        Assert.Empty(Engine.Errors);
        Escort<EnemyFirst>();
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CompanionWhoseFirstRollPassesBeforeItHasATargetGoesOnEscorting()
    {
        // Anxiousness 100 lets the first roll pass before any target is set; only the absence of
        // errors is checked.
        Companion<FinderSecond>().GetComponent<FinderSecond>().anxiousness = 100;
        Engine.Steps(2);
        Assert.Empty(Engine.Errors);
        Companion<EnemyFirst>().GetComponent<EnemyFirst>().anxiousness = 100;
        Engine.Steps(2);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CompanionKeepsEscortingWhileTheOnlyCargoIsOutOfReach()
    {
        foreach (var start in new System.Func<Transform>[] { Companion<FinderSecond>, Companion<EnemyFirst> })
        {
            var companion = start();
            // Cargo 230 ahead stays out of reach: after 60 steps the companion is still within 12
            // of the plane and the cargo remains.
            World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(0, 10, 230), "powerup", collider: 1));
            Engine.Steps(60);
            Assert.True(Vector3.Distance(companion.position, GameObject.Find("PlaneNew").transform.position) < 12);
            Assert.True(GameObject.Find("Cargo"));
        }
    }

    static Transform Companion<T>() where T : Component, new()
    {
        World.Reset();
        // Start delay 0 lets the plane fly at once. The companion box starts at (-9, 10, -5) with
        // a radius-2 collider on its child.
        World.Plane(new Vector3(0, 10, 0)).startsequencedelay = 0;
        var box = World.Obj("PlanePenelopeBox", new Vector3(-9, 10, -5));
        World.Obj("PlanePenelope", box.transform.position, parent: box, collider: 2);
        World.Add<T>(box);
        return box.transform;
    }

    static void Escort<T>() where T : Component, new()
    {
        var companion = Companion<T>();
        var player = GameObject.Find("PlaneNew").transform;

        // In 100 steps the plane passes x 40 with the companion within 12. Cargo placed 50 away,
        // offset (40, 30), is collected in the next 100 steps, and the companion is back within 12
        // after 150 more.
        Engine.Steps(100);
        Assert.True(player.position.x > 40);
        Assert.True(Vector3.Distance(companion.position, player.position) < 12);
        var cargo = World.Obj("Cargo", player.position + new Vector3(40, 0, 30), "powerup", collider: 1);
        World.Add<Powerupscript>(cargo);
        Engine.Steps(100);
        Assert.False(cargo);
        Engine.Steps(150);
        Assert.True(Vector3.Distance(companion.position, player.position) < 12);
    }
}
