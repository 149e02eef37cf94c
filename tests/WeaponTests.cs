/*
 * Tests the player's weapons. Armed resets the world and builds a plane whose shotgun pellet and
 * missile salvo prefabs are made from live objects, with the salvo carrying its own missile
 * prefab. Enemy places an EnemyThirdEasy at a position and yaw, FireOnce holds Fire for one step,
 * and Shots counts live clones. The tests check what each shoot type spawns and that it clears
 * within 60 steps, the damage of a machine-gun pair, that the salvo picks the zeppelin and hits it
 * once, and the intro plane's homing missile.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    [Fact]
    public void EachShootTypeSpawnsItsShotsAndAMachineGunPairTakes80FromAnEnemyAhead()
    {
        var rev = Armed();
        // The row index is the shoot type and row 0 is unused; the columns count Bullet,
        // ShotgunBullet and Missiles clones. Types 1 and 3 fire 2 bullets, type 2 fires 14
        // pellets, type 4 fires 24 pellets, and type 5 fires 2 bullets plus one salvo.
        int[][] spawned = { null, new[] { 2, 0, 0 }, new[] { 0, 14, 0 }, new[] { 2, 0, 0 }, new[] { 0, 24, 0 }, new[] { 2, 0, 1 } };
        for (int type = 1; type <= 5; type++)
        {
            rev.shoottype = type;
            // Type 2 fires on the right mouse button instead of the Fire axis.
            if (type == 2) Input.SetKey(KeyCode.Mouse1, true);
            else Input.SetAxis("Fire", 1);
            Engine.Step();
            Input.Release();
            Assert.Equal(spawned[type], new[] { Shots("Bullet"), Shots("ShotgunBullet"), Shots("Missiles") });
            Engine.Steps(60);
            // Every shot must be gone within 60 steps, so the next type starts counting from zero.
            Assert.Equal(0, Shots("Bullet") + Shots("ShotgunBullet") + Shots("Missiles"));
        }

        // The enemy sits 40 ahead and 2 below, turned around. One pair leaves it at 20, so each
        // pair takes 80.
        var enemy = Enemy(rev.transform.position + new Vector3(40, -2, 0), 180);
        rev.shoottype = 1;
        FireOnce();
        Engine.Steps(15);
        Assert.Equal(20, enemy.health);
        Assert.Equal(0, Shots("Bullet"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MissileSalvoFindsTheNearestEnemyAheadAndTakes120OnlyOnceEvenFromACirclingZeppelin()
    {
        var rev = Armed();
        var plane = rev.transform.position;
        // Decoys: one behind the plane and one at 70 ahead. The zeppelin at 50 is the nearest
        // enemy ahead.
        Enemy(plane + new Vector3(-15, 0, 0), 180);
        Enemy(plane + new Vector3(70, 12, -25), 0);
        var zeppelin = World.Add<EnemyThirdZepKlein>(World.Obj("Zeppelin", plane + new Vector3(50, 12, 25), "enemy", collider: 6));
        zeppelin.transform.rotation = Quaternion.Euler(90, 90, 0);
        zeppelin.shot = zeppelin.shotbig = World.Prefab("ZeppelinShot", collider: 0);
        rev.shoottype = 5;
        FireOnce();
        // Turning on the step after firing must not change the target the salvo already chose.
        Input.SetAxis("Horizontal", 1);
        Engine.Step();
        Assert.Same(zeppelin.gameObject, GameObject.Find("Missiles(Clone)").GetComponent<BulletskriptMissiles>().mytarget);
        Engine.Steps(60);
        // One hit takes 120 and leaves 1680. Another 500 steps leave it unchanged, so the circling
        // zeppelin is not hit twice.
        Assert.Equal(1680, zeppelin.health);
        Engine.Steps(500);
        Assert.Equal(1680, zeppelin.health);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IntroPlanesMissileHomesOnAnEnemyOffItsBowAndHitsIt()
    {
        var intro = MenuTests.IntroPlane();
        intro.startsequencedelay = 0;
        // The start delay and locks are cleared so the intro plane can fire at once.
        intro.alllocked = intro.speciallocked = false;
        intro.shoottype = 3;
        var explosion = World.Prefab("Explosion", collider: 0);
        intro.Bullet = World.Prefab("Bullet", collider: 0);
        intro.Missile = World.Prefab<BulletSkriptMissile>("Missile", "bullet");
        intro.Missile.GetComponent<BulletSkriptMissile>().explosion = explosion;
        Engine.Steps(25);
        // The enemy is 50 ahead and 10 toward +z. Within 15 steps the missile must lock onto it
        // and turn its right vector toward +z.
        var enemy = Enemy(intro.transform.position + new Vector3(50, 0, 10), 0);
        FireOnce();
        var missile = GameObject.Find("Missile(Clone)").GetComponent<BulletSkriptMissile>();
        Engine.Steps(15);
        Assert.Same(enemy.gameObject, missile.currentTarget);
        Assert.True(missile.transform.right.z > 0.05f);
        Engine.Steps(20);
        // By 35 steps after firing, the missile is destroyed and the enemy is down to 60.
        Assert.False(missile);
        Assert.Equal(60, enemy.health);
        Assert.Empty(Engine.Errors);
    }

    static PlanebewegungRev Armed()
    {
        World.Reset();
        var rev = World.Plane();
        rev.startsequencedelay = 0;
        // The pellet is tagged bullet while the Missiles object keeps the default tag, which is
        // why Shots searches both tags.
        var pellet = World.Obj("ShotgunBullet", tag: "bullet", collider: 1);
        World.Add<BulletskriptShotgun>(pellet).explosion = rev.grandExplosion;
        var body = World.Obj("body", parent: pellet);
        World.Add<Renderer>(body);
        World.Add<TrailRenderer>(body);
        rev.ShotgunBullet = Engine.MakePrefab(pellet);
        var missile = World.Obj("Missile");
        World.Add<Renderer>(World.Obj("body", parent: missile));
        World.Add<EllipsoidParticleEmitter>(World.Obj("flames", parent: missile));
        var salvo = World.Add<BulletskriptMissiles>(World.Obj("Missiles", collider: 2));
        salvo.missileObject = Engine.MakePrefab(missile);
        salvo.explosion = salvo.realexplosion = rev.grandExplosion;
        rev.Missiles = Engine.MakePrefab(salvo.gameObject);
        // 25 steps pass before the tests take over and fire.
        Engine.Steps(25);
        return rev;
    }

    static EnemyThirdEasy Enemy(Vector3 position, float yaw)
    {
        var enemy = World.Obj("EnemyThirdEasy", position, "enemy", collider: 2);
        enemy.transform.rotation = Quaternion.Euler(0, yaw, 0);
        var easy = World.Add<EnemyThirdEasy>(enemy);
        easy.playerOne = GameObject.Find("PlaneNew");
        easy.grafik = World.Obj("grafik", position, parent: enemy);
        World.Add<Renderer>(easy.grafik);
        easy.shot = World.Prefab("EnemyShot", collider: 0);
        easy.healthcrate = World.Prefab("Healthcrate", "powerup", 0);
        easy.moneycrate = World.Prefab("Moneycrate", "powerup", 0);
        return easy;
    }

    static void FireOnce()
    {
        Input.SetAxis("Fire", 1);
        Engine.Step();
        Input.Release();
    }

    /// <summary>
    /// Only names ending in (Clone) count, so the prefabs themselves are left out of the totals.
    /// </summary>
    static int Shots(string name) =>
        new[] { "bullet", "Untagged" }.SelectMany(GameObject.FindGameObjectsWithTag).Count(o => o.name == name + "(Clone)");
}
