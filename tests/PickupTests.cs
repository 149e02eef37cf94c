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

        Engine.Step();

        Assert.False(crate);
        Assert.Equal(250, money.money);
        Assert.Contains("CARGOLOAD: 1 M", World.Labels());
        Engine.Steps(260);
        Assert.Equal(250, money.moneycurrent);
        Assert.Contains("CARGOLOAD: 250 M", World.Labels());
        Assert.Empty(Engine.Errors);
    }
}
