/*
 * Checks enemy behaviour by building fighters, zeppelins, cannons and spawners around a plane and
 * stepping the engine. Plane, EnemyShot, Fighter and Zeppelin build the actors and turn shot
 * templates into prefabs with Engine.MakePrefab. The Func alias lets World.Add<T> be passed as a
 * value, so one test can loop over several enemy types. Shots, Hit and Aim read and drive results,
 * with angles in degrees.
 */
using Func = System.Func<UnityEngine.GameObject, UnityEngine.MonoBehaviour>;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Armor 2 appears in the health checks as 100 - (12.5 - 2) = 89.5 after one enemy hit; the
    /// collider added to the box gives it radius 2.
    /// </summary>
    static PlanebewegungRev Plane(Vector3 position = default)
    {
        var rev = World.Plane(position);
        rev.armor = 2;
        World.Add<Collider>(rev.playerBox.gameObject).radius = 2;
        return rev;
    }

    /// <summary>
    /// Each call makes its own prefab, so the two shot kinds of a zeppelin can carry different
    /// names and Shots can count them apart.
    /// </summary>
    static GameObject EnemyShot(string name = "EnemyShot")
    {
        var shot = World.Obj(name, tag: "enemyshot", collider: 1);
        World.Add<BulletskriptEnemy>(shot).explosion = World.Prefab("Explosion", collider: 0);
        return Engine.MakePrefab(shot);
    }

    static T Fighter<T>(string name, Vector3 position = default) where T : MonoBehaviour, new() =>
        (T)Fighter(World.Add<T>, name, position);

    /// <summary>
    /// Fields are set through dynamic so one body serves every fighter type; only EnemyThird kinds
    /// also get a child graphic with a Renderer and prefabs for both crates, tagged powerup.
    /// </summary>
    static MonoBehaviour Fighter(Func add, string name, Vector3 position)
    {
        var fighter = World.Obj(name, position, "enemy", collider: 3);
        World.Add<CollisionHelper>(fighter);
        dynamic script = add(fighter);
        script.shot = EnemyShot();
        if (script is EnemyThird)
        {
            script.grafik = World.Obj("Grafik", position, parent: fighter);
            World.Add<Renderer>(script.grafik);
            script.healthcrate = World.Prefab<Healthcrate>("Healthcrate", "powerup");
            script.moneycrate = World.Prefab<Moneycrate>("Moneycrate", "powerup");
        }
        return script;
    }

    /// <summary>
    /// Shots are named after the zeppelin so two zeppelins' volleys in one scene are counted
    /// separately; pitch 270 with the given yaw fixes the axes the volley checks measure against.
    /// </summary>
    static T Zeppelin<T>(string name, Vector3 position, float yaw) where T : MonoBehaviour, new()
    {
        var zeppelin = World.Obj(name, position, "enemy", collider: 20);
        zeppelin.transform.rotation = Quaternion.Euler(270, yaw, 0);
        dynamic script = World.Add<T>(zeppelin);
        script.shot = EnemyShot(name + "Shot");
        script.shotbig = EnemyShot(name + "BigShot");
        script.health = 10;
        return (T)script;
    }

    /// <summary>The plane's bullet, let go just short of the target so it hits in the next step.</summary>
    static void Hit(PlanebewegungRev plane, Component target) =>
        Object.Instantiate(plane.Bullet, target.transform.position - new Vector3(3, 0, 0), Quaternion.identity);

    static GameObject[] Shots(string name) => GameObject.FindGameObjectsWithTag("enemyshot").Where(s => s.name == name + "(Clone)").ToArray();

    /// <summary>
    /// Angle in degrees, 0 to 180, between the given axis and the direction to at; fighter checks
    /// pass their right axis, the cannon checks its forward axis.
    /// </summary>
    static float Aim(Transform from, Vector3 axis, Component at) => Vector3.Angle(axis, at.transform.position - from.position);

    [Fact]
    public void SpawnedFighterChasesAndHitsThePlaneLessArmorThenDiesToThreeHitsDropsItsCrateAndFallsAway()
    {
        World.Reset();
        var plane = Plane();
        var spawner = World.Obj("Spawner", new Vector3(60, 0, 80), "spawner", collider: 120);
        World.Add<Spawnerscript>(spawner).enemytype1 = Engine.MakePrefab(Fighter<EnemyThirdEasy>("Fighter").gameObject);

        Engine.Steps(2);
        var fighter = GameObject.Find("Fighter(Clone)").GetComponent<EnemyThirdEasy>();
        // Just after spawning, the fighter's right axis points over 120 degrees away from the
        // plane; the loop steps until the first hit lands or 300 steps pass.
        Assert.True(Aim(fighter.transform, fighter.transform.right, plane) > 120);
        for (int i = 0; i < 300 && plane.health == 100; i++) Engine.Step();

        Assert.Equal(100 - (12.5f - 2), plane.health);
        Assert.True(Aim(fighter.transform, fighter.transform.right, plane) < 10);
        Hit(plane, fighter);
        Engine.Step();
        Hit(plane, fighter);
        Engine.Step();
        // Two plane bullets take 40 each, 100 to 20; the third leaves -20 and a crate is dropped.
        Assert.Equal(20, fighter.health);
        Random.InitState(21); // first roll 6: the health crate
        Hit(plane, fighter);
        Engine.Steps(2);
        Assert.Equal(-20, fighter.health);
        Assert.NotNull(GameObject.Find("Healthcrate(Clone)"));
        // Once down, the fighter sinks 1 per step, 10 over 10 steps, its graphic fades, and within
        // 200 more steps it is gone while the one crate stays.
        var height = fighter.transform.position.y;
        Engine.Steps(10);
        Assert.Equal(height - 10, fighter.transform.position.y, 3);
        Assert.True(fighter.grafik.renderer.material.color.a < 0.9f);
        Engine.Steps(200);
        Assert.False(fighter);
        Assert.Single(GameObject.FindGameObjectsWithTag("powerup"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ZeppelinsFireBroadsideAndBowVolleysTheBigOneLaunchesEscortsAndBothSinkAndGo()
    {
        World.Reset();
        var plane = Plane(new Vector3(0, 5, 3));
        var gross = Zeppelin<EnemyThirdZepGross>("Gross", new Vector3(0, 0, -100), 180);
        gross.enemyspawn = Engine.MakePrefab(Fighter<EnemyThirdEasy>("Escort").gameObject);
        var klein = Zeppelin<EnemyThirdZepKlein>("Klein", new Vector3(-60, 0, 0), 180);
        int Escorts() => GameObject.FindGameObjectsWithTag("enemy").Count(e => e.name == "Escort(Clone)");

        // On the first step the big zeppelin fires four small and two big shots along its up axis
        // and the small one four along its negative right axis; the two escorts appear at step 40,
        // not before.
        Engine.Step();
        Assert.Equal(4, Shots("GrossShot").Length);
        Assert.Equal(2, Shots("GrossBigShot").Length);
        Assert.All(Shots("GrossShot").Concat(Shots("GrossBigShot")), s => Assert.True(Vector3.Angle(s.transform.right, gross.transform.up) < 1));
        Assert.Equal(4, Shots("KleinShot").Length);
        Assert.All(Shots("KleinShot"), s => Assert.True(Vector3.Angle(s.transform.right, -klein.transform.right) < 1));
        Engine.Steps(38);
        Assert.Equal(0, Escorts());
        Engine.Step();
        Assert.Equal(2, Escorts());
        Engine.Steps(20);
        Assert.Equal(100 - (12.5f - 2), plane.health);

        Hit(plane, gross);
        Hit(plane, klein);
        Engine.Step();
        Assert.Equal(0, gross.health);
        Assert.Equal(0, klein.health);
        float grossY = gross.transform.position.y, kleinY = klein.transform.position.y;
        Engine.Steps(100);
        Assert.True(gross.transform.position.y < grossY - 10);
        Assert.True(klein.transform.position.y < kleinY - 10);
        Engine.Steps(300);
        Assert.False(gross);
        Assert.False(klein);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CannonAimsAtTheNearestFighterFiresEveryCooldownAndTurnsToTheOtherAfterTheKill()
    {
        World.Reset();
        Plane();
        var easy = Fighter<EnemyThirdEasy>("Easy", new Vector3(0, 0, 25));
        easy.transform.rotation = Quaternion.Euler(0, 90, 0);
        var hard = Fighter<EnemyThirdHard>("Hard", new Vector3(-35, 0, 0));
        var cannon = World.Add<AICannon>(World.Obj("Cannon"));
        var shot = World.Obj("CannonShot", tag: "bullet", collider: 1);
        World.Add<BulletskriptCannon>(shot).explosion = World.Prefab("Explosion", collider: 0);
        cannon.schuss = Engine.MakePrefab(shot);
        var seen = new HashSet<GameObject>();
        var fired = new List<int>();
        // seen.Add returns true only for bullets not seen before, so the count is of new bullets
        // and the frame is recorded whenever any appear.
        void Step()
        {
            Engine.Step();
            if (GameObject.FindGameObjectsWithTag("bullet").Count(seen.Add) > 0) fired.Add(Engine.Frame);
        }

        // Easy at distance 25 is nearer than Hard at 35 and must be chosen first; the cannon must
        // stay within a degree of it while it lives, firing at frames 11, 21 and 31, ten frames
        // apart.
        Step();
        Assert.Same(easy.transform, cannon.targetEnemy);
        while (easy.health > 0 && Engine.Frame < 60)
        {
            Step();
            Assert.True(Aim(cannon.transform, cannon.transform.forward, easy) < 1);
        }
        Assert.Equal(new[] { 11, 21, 31 }, fired);
        while (cannon.targetEnemy != hard.transform && Engine.Frame < 80) Step();
        Assert.Same(hard.transform, cannon.targetEnemy);
        Engine.Steps(15);
        Assert.True(Aim(cannon.transform, cannon.transform.forward, hard) < 1);
        Assert.Equal(60, hard.health);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TurretShotsCostThePlaneInTheLineOfFireAFlatTenAndHitTheFighterBeyond()
    {
        World.Reset();
        var plane = Plane(new Vector3(0, 0, 10));
        var fighter = Fighter<EnemyThirdEasy>("Fighter", new Vector3(0, 0, 30));
        var cannon = World.Add<AICannon>(World.Obj("Cannon"));
        var shot = World.Obj("TurretShot", tag: "bullet", collider: 1);
        World.Add<BulletskriptTurret>(shot).explosion = World.Prefab("Explosion", collider: 0);
        cannon.schuss = Engine.MakePrefab(shot);

        // The plane sits between cannon and fighter on the z axis: it loses a flat 10, 100 to 90,
        // with armor not subtracted, while the fighter is untouched; moved aside, the fighter
        // loses 40.
        Engine.Steps(15);
        Assert.Equal(90, plane.health);
        Assert.Equal(100, fighter.health);
        plane.playerBox.position = new Vector3(-50, 0, 0);
        Engine.Steps(15);
        Assert.Equal(60, fighter.health);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void FightersFireTheirBurstEachCooldownWhileThePlaneIsAheadAndNoneOnceShotDown()
    {
        foreach (var (add, burst, cooldown) in new (Func, int, int)[] { (World.Add<EnemySecond>, 1, 100), (World.Add<EnemyThirdMedium>, 1, 80), (World.Add<EnemyThirdHard>, 3, 60) })
        {
            World.Reset();
            Plane();
            Fighter(add, "Fighter", new Vector3(-80, 0, 0));
            var seen = new HashSet<GameObject>();
            var bursts = new List<(int, int)>();
            for (int i = 0; i < 130; i++)
            {
                Engine.Step();
                int fresh = Shots("EnemyShot").Count(seen.Add);
                if (fresh > 0) bursts.Add((Engine.Frame, fresh));
            }
            // Bursts fall at frames 1 + n * cooldown for n from 0 to 130 / cooldown: 1 and 101 for
            // cooldown 100, 1 and 81 for 80, and 1, 61 and 121, three shots each, for the hard
            // fighter.
            Assert.Equal(Enumerable.Range(0, 130 / cooldown + 1).Select(n => (1 + n * cooldown, burst)), bursts);
            Assert.Empty(Engine.Errors);
        }
        World.Reset();
        Plane();
        ((EnemySecond)Fighter(World.Add<EnemySecond>, "Fighter", new Vector3(-80, 0, 0))).health = 0;
        Engine.Step();
        Assert.Empty(Shots("EnemyShot"));
    }

    [Fact]
    public void DyingFightersRollTheirCratesOnce()
    {
        foreach (var (seed, easy, medium, hard) in new[] { (0, "Moneycrate", "Healthcrate Moneycrate", "Healthcrate Moneycrate"), (9, "", "", "Healthcrate") })
        {
            // Each enemy kind gets a fresh scene and the same seed, so the rolls are compared
            // under equal random state; crate names are sorted and joined, giving an empty string
            // when nothing drops.
            var drops = new Func[] { World.Add<EnemyThirdEasy>, World.Add<EnemyThirdMedium>, World.Add<EnemyThirdHard> }.Select(add =>
            {
                World.Reset();
                Plane();
                ((EnemyThird)Fighter(add, "Fighter", new Vector3(-50, 30, 0))).health = 0;
                Random.InitState(seed);
                Engine.Steps(20);
                Assert.Empty(Engine.Errors);
                return string.Join(" ", GameObject.FindGameObjectsWithTag("powerup").Select(c => c.name.Replace("(Clone)", "")).OrderBy(n => n));
            }).ToArray();
            // With seed 0 the easy fighter drops a money crate and the others both crates; with
            // seed 9 only the hard one drops, a health crate.
            Assert.Equal(new[] { easy, medium, hard }, drops);
        }
    }

    [Fact]
    public void SpawnerSpawnsOnlyWithThePlaneFarFromItsCentreAndThenWaitsItsCooldown()
    {
        World.Reset();
        var plane = Plane(new Vector3(50, 0, 0));
        var spawner = World.Add<Spawnerscript>(World.Obj("Spawner", default, "spawner", collider: 120));
        spawner.enemytype1 = Engine.MakePrefab(Fighter<EnemySecond>("Fighter").gameObject);
        int Spawned() => GameObject.FindGameObjectsWithTag("enemy").Length;

        // With the plane 50 from the centre nothing spawns; at 100 one fighter appears on the next
        // step, and the second comes exactly 400 steps after the first.
        Engine.Steps(20);
        Assert.Equal(0, Spawned());
        plane.playerBox.position = new Vector3(100, 0, 0);
        Engine.Step();
        Assert.Equal(1, Spawned());
        Engine.Steps(399);
        Assert.Equal(1, Spawned());
        Engine.Step();
        Assert.Equal(2, Spawned());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RammedFighterAndZeppelinArePushedAndTheRammingPlaneIsSlowed()
    {
        World.Reset();
        var plane = Plane();
        var fighter = Fighter<EnemyThirdEasy>("Fighter", new Vector3(0, 0, 3));
        // One step of contact slows the plane to 0.375 and gives the fighter momentum 0.5 / 3 +
        // 0.2, about 0.367 along z, which carries it past z 3.7 in the next step.
        Engine.Step();
        Assert.Equal(0.375f, plane.myspeed);
        Assert.Equal(new Vector3(0, 0, 0.5f / 3 + 0.2f), fighter.GetComponent<CollisionHelper>().momentum);
        Engine.Step();
        Assert.True(fighter.transform.position.z > 3.7f);

        World.Reset();
        // The plane's radius-2 box at x 21 overlaps the zeppelin's radius-20 collider; within 3
        // steps it must be slowed to 0.375 and pushed past x 21.5.
        plane = Plane(new Vector3(21, 0, 0));
        World.Add<CollisionHelperZep>(World.Obj("Zeppelin", default, "enemy", collider: 20));
        Engine.Steps(3);
        Assert.Equal(0.375f, plane.myspeed);
        Assert.True(plane.playerBox.position.x > 21.5f);
        Assert.Empty(Engine.Errors);
    }
}
