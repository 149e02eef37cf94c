/*
 * Checks that touching a reward island unlocks a shop part and shows its picture, and that an
 * island for a part already found is removed without showing anything. Island builds an island
 * with a radius-3 collider, wired to the shop and its reward texture.
 */
using UnityEngine;
using Xunit;

public class IslandTests
{
    static GameObject Island(Vector3 position, GameObject shop, Texture2D reward)
    {
        var island = World.Obj("IconIsland", position, collider: 3);
        var icon = World.Add<IconIsland>(island);
        icon.ShopMenu = shop;
        icon.rewardgraphic = reward;
        return island;
    }

    [Fact]
    public void FirstTouchUnlocksThePartAndShowsTheReward_AnIslandForAFoundPartIsGoneAtOnce()
    {
        World.Reset();
        World.Plane();
        World.Add<GUIRewarder>(World.Obj("RewarderManager"));
        var shopObject = World.Obj("HUDShop");
        var shop = World.Add<GUIMenuShop>(shopObject);
        var reward = World.Tex("reward", 300, 200);
        var first = Island(new Vector3(1, 0, 0), shopObject, reward);

        // The first island, 1 unit from the plane, unlocks shop entry [2][4][9] in one step and
        // destroys itself. Its picture is gone 600 steps later.
        Engine.Step();

        Assert.True(shop.shopArray[2][4][9]);
        Assert.False(first);
        Assert.Contains(reward, World.Textures());

        var secondReward = World.Tex("second", 300, 200);
        var second = Island(new Vector3(100, 0, 0), shopObject, secondReward);
        Engine.Step();
        Assert.False(second);
        Assert.DoesNotContain(secondReward, World.Textures());

        Engine.Steps(600);
        Assert.DoesNotContain(reward, World.Textures());
        Assert.Empty(Engine.Errors);
    }
}
