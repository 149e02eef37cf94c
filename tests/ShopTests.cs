/*
 * Drives the shop through the simulated engine. Day builds a level with the player plane, its part
 * renderers, a money manager, the shop menu and a shop icon ahead of the plane. Click presses a
 * label the shop drew in the previous step. The first test flies into the icon, buys and fits an
 * engine, leaves, saves and loads level 2, and expects money, ownership, stats and texture to come
 * back. The other tests unlock a magnet slot through an island and open the shop with joystick
 * button 14 near a fixed spot, each starting from World.Reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Child objects that Day gives a Renderer, so each part has a material; TextureOf later reads
    /// the engine one, GrafikAntrieb.
    /// </summary>
    static readonly string[] Grafik =
    {
        "GrafikFluegel", "GrafikFluegel2Test", "GrafikFluegel3Back", "GrafikFluegel4Back",
        "GrafikHeck", "GrafikHeck2Test", "GrafikHeck3Back", "GrafikHeck4Back",
        "GrafikBody", "GrafikBody2Test", "GrafikBody3Back", "GrafikBody4Back",
        "GrafikAntrieb", "GrafikKanone",
    };

    /// <summary>A day level: the plane with its part objects and magnet, the money, "HUDShop" and the shop icon at x 10.</summary>
    static (PlanebewegungRev, GUIMenuShop) Day(Texture2D[] engines)
    {
        var rev = World.Plane(new Vector3(0, 10, 0));
        // With zero delay the start sequence does not hold the plane back during the 20 steps the
        // first test allows for reaching the icon.
        rev.startsequencedelay = 0;
        foreach (var name in Grafik) World.Add<Renderer>(World.Obj(name, parent: rev.gameObject));
        var kanone = World.Obj("PlayerKanone", parent: rev.gameObject);
        World.Add<Renderer>(kanone);
        World.Add<SuckscriptPlayer>(kanone);
        World.Money();
        var shop = World.Add<GUIMenuShop>(World.Obj("HUDShop"));
        shop.antriebTextures = engines;
        // The icon sits 10 units ahead along x and points at this level's shop object.
        World.Add<IconShop>(World.Obj("IconShop", new Vector3(10, 10, 0), collider: 3)).ShopMenu = shop.gameObject;
        return (rev, shop);
    }

    /// <summary>
    /// Seven distinct engine textures. The same array is passed to both levels, so Assert.Same can
    /// compare the fitted texture by reference.
    /// </summary>
    static Texture2D[] Engines() => Enumerable.Range(0, 7).Select(n => World.Tex("antrieb" + n)).ToArray();

    /// <summary>Clicks the middle of the label the shop drew in the last step.</summary>
    static void Click(string label)
    {
        // First throws if the label was not drawn in the last step, so a missing button fails the
        // test at the click itself.
        var r = Engine.Drawn.First(d => d.text == label).rect;
        // GUI rects have their origin at the top left with y growing down, while
        // Input.mousePosition starts at the bottom left with y growing up, so the centre's y is
        // flipped: a rect at y 100, height 20, on a 768-high screen gives 768 - 100 - 10 = 658.
        Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
        World.Tap("mouse0");
    }

    static Texture TextureOf(string name) => GameObject.Find(name).renderer.material.mainTexture;

    [Fact]
    public void ShopOpensOnTheIconBuysAndFitsAPartAndTheNextLevelGetsItBack()
    {
        World.Reset();
        var engines = Engines();
        var (rev, shop) = Day(engines);
        var money = GameObject.Find("MoneyManager").GetComponent<MoneyManager>();
        // Both amounts start at 1000, so the 600 M engine leaves 1000 - 600 = 400.
        money.money = money.moneycurrent = 1000;
        var saveLoader = World.Add<SaveLoader>(World.Obj("SaveLoader"));
        World.Add<Fuckyouikeepthis>(World.Obj("Keeper"));

        Engine.Steps(20);
        Assert.True(shop.running);
        Assert.True(rev.pausiert);
        // Position taken once the shop is open; five more steps must not move the paused plane.
        float stoppedAt = rev.playerBox.position.x;
        Engine.Steps(5);
        Assert.Equal(stoppedAt, rev.playerBox.position.x);

        Click("ENGINE");
        Assert.Contains(">ENGINE", World.Labels());
        // Clicking the price buys engine 1 and its label then reads BOUGHT; clicking that fits it,
        // which sets the speed, acceleration and texture checked below.
        Click("600 M");
        Click("BOUGHT");
        Assert.Equal(400, money.money);
        Assert.True(shop.antriebBoughtArray[1]);
        Assert.Equal(1, shop.antriebcurrentindex);
        Assert.Equal(1f, rev.maxspeed);
        Assert.Equal(0.022f, rev.acceleration);
        Assert.Same(engines[1], TextureOf("GrafikAntrieb"));
        Assert.Contains("FITTED", World.Labels());

        // With 400 left, the 1200 M engine cannot be bought; money, ownership and the money label
        // stay as they were.
        Click("1200 M");
        Assert.Equal(400, money.money);
        Assert.False(shop.antriebBoughtArray[2]);
        Assert.Contains("MONEY: 400 M", World.Labels());

        Click("LEAVE");
        Assert.False(shop.running);
        Assert.False(rev.pausiert);
        Engine.Steps(5);
        Assert.True(rev.playerBox.position.x > stoppedAt);

        // The save comes before the load; level 2 is then expected to show the same money,
        // ownership, fitted index, stats and texture.
        saveLoader.Save();
        GUIMenuShop next = null;
        // Level 2 builds a fresh day with the same engine textures plus an Initilaiser; next
        // captures that level's shop.
        Engine.RegisterLevel(2, () =>
        {
            next = Day(engines).Item2;
            World.Add<Initilaiser>(World.Obj("Initilaiser"));
        });
        Application.LoadLevel(2);
        // One step after the load the Keeper object must still exist, so it is carried across the
        // level change.
        Engine.Step();
        Assert.NotNull(GameObject.Find("Keeper"));
        // 100 steps give the new plane time to reach its icon and open the shop.
        Engine.Steps(100);
        Assert.True(next.running);

        var plane = GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>();
        Assert.Equal(400, GameObject.Find("MoneyManager").GetComponent<MoneyManager>().money);
        Assert.True(next.antriebBoughtArray[1]);
        Assert.Equal(1, next.antriebcurrentindex);
        Assert.Equal(1f, plane.maxspeed);
        Assert.Equal(0.022f, plane.acceleration);
        Assert.Same(engines[1], TextureOf("GrafikAntrieb"));
        Click("ENGINE");
        var labels = World.Labels();
        // With ENGINE selected, the three labels drawn right after WEAPON are expected to read
        // BOUGHT, FITTED and 1200 M.
        Assert.Equal(new[] { "BOUGHT", "FITTED", "1200 M" }, labels.Skip(System.Array.IndexOf(labels, "WEAPON") + 1).Take(3));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LockedPartStaysUnboughtUntilAnIslandUnlocksItAndTheUnlockIsSaved()
    {
        World.Reset();
        var (_, shop) = Day(Engines());
        // Moving the icon 100 units off along z keeps the plane from reaching it, so here the shop
        // opens only through the y key.
        GameObject.Find("IconShop").transform.position = new Vector3(0, 10, 100);
        var money = GameObject.Find("MoneyManager").GetComponent<MoneyManager>();
        money.money = 5000;
        var saveLoader = World.Add<SaveLoader>(World.Obj("SaveLoader"));
        World.Add<GUIRewarder>(World.Obj("RewarderManager"));
        var island = World.Add<IconIsland>(World.Obj("IconIsland", new Vector3(20, 10, 0), collider: 3));
        island.ShopMenu = shop.gameObject;
        island.rewardgraphic = World.Tex("reward");
        // The island carries item 2 of type 4, which the test expects to unlock magnet slot 2 once
        // the plane reaches it.
        island.itemtype = 4;
        island.itemnumber = 2;

        World.Tap("y");
        Assert.True(shop.running);
        Click("MAGNET");
        // A locked slot shows LOCKED; clicking it neither spends money nor buys the part.
        Click("LOCKED");
        Assert.Equal(5000, money.money);
        Assert.False(shop.magnetBoughtArray[2]);

        Engine.Steps(40);
        // Assert.False relies on Unity's bool conversion, which is false for a destroyed object:
        // the island at x 20 must be gone within 40 steps.
        Assert.False(island);
        // After the unlock the slot shows its price: 5000 - 1000 = 4000.
        Click("1000 M");
        Assert.Equal(4000, money.money);
        Assert.True(shop.magnetBoughtArray[2]);
        saveLoader.Save();
        // The test expects the save to copy the unlock into the loader's magnetAvailableArray.
        Assert.True(saveLoader.magnetAvailableArray[2]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void Button14OpensTheShopAndStopsThePlaneOnlyNearTheShopSpot()
    {
        World.Reset();
        var (rev, shop) = Day(Engines());
        var activator = World.Add<ActivatorScript>(World.Obj("Activator"));
        activator.planeOne = rev.gameObject;
        activator.ShopMenu = shop.gameObject;
        rev.playerBox.position = new Vector3(200, 10, 200);

        // Far from the spot, the button does nothing. At (-58.1, 10, 99.3) the same button opens
        // the shop and pauses the plane.
        World.Tap("joystick1button14");
        Assert.False(shop.running);
        rev.playerBox.position = new Vector3(-58.1f, 10, 99.3f);
        World.Tap("joystick1button14");
        Assert.True(shop.running);
        Assert.True(rev.pausiert);
        Assert.Empty(Engine.Errors);
    }
}
