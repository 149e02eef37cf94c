/*
 * Checks what each pickup pays or heals, that the money HUD counts up to the total, and how the
 * magnet loosens and pulls in cargo. Each test places pickups with small colliders beside the
 * plane, runs one step for the touch, and reads MoneyManager or the plane's health. The magnet
 * tests instead hold the mouse key or the Suck axis.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickupTests
{
    [Fact]
    public void MoneyCrateTouchedByThePlanePaysAndTheHudCountsUp()
    {
        World.Reset();
        World.Plane();
        var money = World.Money();
        var crate = World.Obj("Moneycrate", new Vector3(1, 0, 0), "powerup", collider: 1);
        World.Add<Moneycrate>(crate);

        // One step of touch destroys the crate and adds 250. The cargo label starts at 1 and
        // counts up to 250 over 260 steps.
        Engine.Step();

        Assert.False(crate);
        Assert.Equal(250, money.money);
        Assert.Contains("CARGOLOAD: 1 M", World.Labels());
        Engine.Steps(260);
        Assert.Equal(250, money.moneycurrent);
        Assert.Contains("CARGOLOAD: 250 M", World.Labels());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HealthcrateHealsThePlaneOnlyUpToHealthmax()
    {
        World.Reset();
        var plane = World.Plane();
        // The first crate heals 20, taking health from 100 to 120. From 140 the second crate would
        // pass healthmax, so health stops at 150.
        plane.healthmax = 150;
        plane.health = 100;
        var first = World.Obj("Healthcrate", new Vector3(1, 0, 0), collider: 1);
        World.Add<Healthcrate>(first);

        Engine.Step();

        Assert.False(first);
        Assert.Equal(120, plane.health, 1);
        plane.health = 140;
        World.Add<Healthcrate>(World.Obj("Healthcrate", new Vector3(0, 0, 1), collider: 1));
        Engine.Step();
        Assert.Equal(150, plane.health);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CargoPaysItsValueAndTheBonusCountsADiscovery()
    {
        World.Reset();
        World.Plane();
        var money = World.Money();
        // Cargo2 and Cargo3 pay 80 and 120, 200 together, and the bonus adds a discovery rather
        // than money.
        World.Add<Powerupscript2>(World.Obj("Cargo2", new Vector3(1, 0, 0), "powerup", collider: 1));
        World.Add<Powerupscript3>(World.Obj("Cargo3", new Vector3(-1, 0, 0), "powerup", collider: 1));
        var bonus = World.Obj("Bonus", new Vector3(0, 0, 1), "powerup", collider: 1);
        World.Add<Renderer>(bonus);
        World.Add<PowerupBonusscript>(bonus);

        Engine.Step();

        Assert.Empty(GameObject.FindGameObjectsWithTag("powerup"));
        Assert.Equal(200, money.money);
        Assert.Equal(1, money.bonus);
        Engine.Steps(120);
        Assert.Equal(200, money.moneycurrent);
        Assert.Contains("CARGOLOAD: 200 M", World.Labels());
        Assert.Contains("TODAYS DISCOVERIES: 1 ", World.Labels());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CrateAndCargoTouchingBothPlaneCollidersInOneStepPayOnce()
    {
        World.Reset();
        // A second radius-2 collider on the box lets each pickup touch both plane colliders in one
        // step. A total of 530 shows each pickup paid only once.
        World.Add<Collider>(World.Plane().playerBox.gameObject).radius = 2;
        var money = World.Money();
        World.Add<Moneycrate>(World.Obj("Moneycrate", new Vector3(1.5f, 0, 0), "powerup", collider: 1));
        World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(-1.5f, 0, 0), "powerup", collider: 1));
        World.Add<Powerupscript2>(World.Obj("Cargo2", new Vector3(0, 0, 1.5f), "powerup", collider: 1));
        World.Add<Powerupscript3>(World.Obj("Cargo3", new Vector3(0, 0, -1.5f), "powerup", collider: 1));

        Engine.Step();

        Assert.Empty(GameObject.FindGameObjectsWithTag("powerup"));
        Assert.Equal(250 + 80 + 80 + 120, money.money);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Hangs a magnet with a Renderer and the player suck script under the plane.
    /// </summary>
    static void Magnet(PlanebewegungRev plane)
    {
        var magnet = World.Obj("Magnet", parent: plane.gameObject);
        World.Add<Renderer>(magnet);
        World.Add<SuckscriptPlayer>(magnet);
    }

    [Fact]
    public void HoldingTheMagnetShakesCargoLooseAndItFliesToThePlaneAndPays()
    {
        World.Reset();
        var plane = World.Plane();
        var money = World.Money();
        Magnet(plane);
        var cargo = World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(8, 0, 0), "powerup", collider: 1));

        // Holding the mouse button shakes the cargo 8 units away. After 100 steps it is shaken but
        // not yet loose, and 20 more steps pull it in and pay 80.
        Input.SetKey(KeyCode.Mouse0, true);
        Engine.Steps(100);
        Assert.True(cargo.shaken > 0);
        Assert.False(cargo.loose);
        Engine.Steps(20);

        Assert.False(cargo);
        Assert.Equal(80, money.money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MagnetShakesOnlyCargoInRangeAndTheSuckAxisOnlyPastItsDeadZone()
    {
        World.Reset();
        var plane = World.Plane();
        Magnet(plane);
        var near = World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(0, -50, 9), "powerup", collider: 1));
        var far = World.Add<Powerupscript>(World.Obj("Cargo", new Vector3(11, 0, 0), "powerup", collider: 1));

        // A Suck axis of 0.4 is inside the dead zone and shakes nothing. At 1, a single step
        // shakes the cargo 9 across (and 50 below) by 5, while cargo 11 away stays at 0.
        Input.SetAxis("Suck", 0.4f);
        Engine.Steps(20);
        Assert.Equal(0, near.shaken);
        Input.SetAxis("Suck", 1);
        Engine.Step();

        Assert.Equal(5, near.shaken);
        Assert.Equal(0, far.shaken);
        Assert.Empty(Engine.Errors);
    }
}
