/*
 * Checks the race flow: the race icon opens the menu, a course and bet are chosen by clicks, the
 * plane flies the gates, and the win pays out and shows a reward. It also checks how mines and
 * speeders act on the plane. Level builds the whole race scene for either menu type. Click holds
 * the mouse on a screen point, and PassGates teleports the plane's box onto the gate and steps
 * twice per gate.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// The plane starts on the race icon, so the first step opens the race menu.
    /// </summary>
    static readonly Vector3 IconSpot = new Vector3(30, 8, -40);

    /// <summary>
    /// The race level: the plane on the race icon, the race menu on "HUDRaceSelector" (closed), the
    /// gate with Racescript, its four lookahead gates, three ghosts and their engines, the shop
    /// (wings part 5, course 1's prize, not yet available) and the rewarder.
    /// </summary>
    static Racescript Level<TMenu>(out dynamic menu) where TMenu : MonoBehaviour, new()
    {
        World.Reset();
        var plane = World.Plane(IconSpot);
        World.Money().money = 5000;
        World.Add<GUIRewarder>(World.Obj("RewarderManager"));
        World.Add<GUIMenuShop>(World.Obj("HUDShop")).fluegelAvailableArray[5] = false;
        foreach (var name in new[] { "RacingHalfactiveCheckpoint1", "RacingHalfactiveCheckpoint2", "RacingDeactiveCheckpoint1", "RacingDeactiveCheckpoint2" })
            World.Obj(name);
        for (int n = 1; n <= 3; n++) World.Add<Renderer>(World.Obj("AntriebGhost" + n));

        var gateObject = World.Obj("Racemanager", new Vector3(-161, -1000, -583), collider: 5);
        World.Add<Renderer>(gateObject);
        var gate = World.Add<Racescript>(gateObject);
        plane.Racingcheckpoint = gateObject;
        gate.meineTexturStart = World.Tex("start");
        gate.meineTexturNormal = World.Tex("normal");
        gate.meineTexturFinish = World.Tex("finish");
        var ghosts = Enumerable.Range(1, 3).Select(n =>
        {
            var ghost = World.Obj("Ghost" + n);
            World.Add<NPCRaceghost>(ghost).racingobject = gateObject;
            return ghost;
        }).ToArray();
        gate.ghostfirst = ghosts[0];
        gate.ghostsecond = ghosts[1];
        gate.ghostthird = ghosts[2];

        var hud = World.Obj("HUDRaceSelector");
        // The menu is dynamic, so both menu classes are wired and read through the same member
        // names.
        menu = World.Add<TMenu>(hud);
        menu.running = false;
        menu.racemanager = gateObject;
        menu.moneymanager = GameObject.Find("MoneyManager");
        menu.ghostfirst = ghosts[0];
        menu.ghostsecond = ghosts[1];
        menu.ghostthird = ghosts[2];
        menu.backGround = World.Tex("menu", 600, 400);
        // Every public Texture2D field whose name starts with current gets its own texture, named
        // after the field.
        foreach (var field in typeof(TMenu).GetFields().Where(f => f.Name.StartsWith("current") && f.FieldType == typeof(Texture2D)))
            field.SetValue(menu, World.Tex(field.Name));
        menu.rewardgraphic1 = World.Tex("reward1", 300, 200);

        var icon = World.Obj("IconRace", IconSpot, collider: 3);
        World.Add<IconRace>(icon).RacingMenu = hud;
        var activator = World.Add<ActivatorScript>(World.Obj("Activator"));
        activator.planeOne = GameObject.Find("PlaneNew");
        activator.RacingMenu = hud;
        activator.ShopMenu = GameObject.Find("HUDShop");
        return gate;
    }

    /// <summary>Holds the left mouse button on a point given from the screen centre, y upward.</summary>
    static void Click(float x, float y, int steps = 1)
    {
        // Offsets are added to the screen centre, and one more step runs after the button is
        // released.
        Input.mousePosition = new Vector3(Screen.width / 2 + x, Screen.height / 2 + y, 0);
        Input.SetKey(KeyCode.Mouse0, true);
        Engine.Steps(steps);
        Input.SetKey(KeyCode.Mouse0, false);
        Engine.Step();
    }

    static void Start() => Click(-58, -122);

    /// <summary>
    /// Each pass moves the box onto the gate and runs 2 steps; a full course here takes 27 passes.
    /// </summary>
    static void PassGates(Racescript gate, int count)
    {
        var box = GameObject.Find("PlaneNewBox").transform;
        for (int i = 0; i < count; i++)
        {
            box.position = gate.transform.position;
            Engine.Steps(2);
        }
    }

    [Fact]
    public void RaceWonThroughTheMenuPaysTwoAndAHalfTimesTheBetAndShowsTheReward_ALostRaceDoesNotSpoilTheNext()
    {
        var gate = Level<RacingGuiscript>(out var menu);
        var money = GameObject.Find("MoneyManager").GetComponent<MoneyManager>();
        var plane = GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>();
        var shop = GameObject.Find("HUDShop").GetComponent<GUIMenuShop>();

        Engine.Step();
        Assert.True(menu.running);
        Assert.True(plane.pausiert);
        Assert.Contains("EASY COURSE I", World.Labels());
        // Clicking at (-108, 10) picks course 2 and (-160, 10) picks course 1. Holding the bet
        // button for 27 steps raises the bet to 600.
        Click(-108, 10);
        Assert.Equal(2, gate.racenumber);
        Assert.Contains("HARD COURSE I", World.Labels());
        Click(-160, 10);
        Assert.Equal(1, gate.racenumber);
        Click(-108, -122, 27);
        Assert.Equal(600, menu.mybet);
        Start();
        Assert.False(menu.running);
        Assert.False(plane.pausiert);
        Assert.True(plane.raceactive);

        PassGates(gate, 27);
        Assert.True(gate.finished);
        // The win pays 600 × 2.5 = 1500 on top of 5000, unlocks wings entry [0][4][5] and stops
        // all three ghosts.
        Assert.Equal(5000 + 1500, money.money);
        Assert.False(plane.raceactive);
        Assert.True(shop.shopArray[0][4][5]);
        Assert.Contains(menu.rewardgraphic1, World.Textures());
        var ghosts = new[] { gate.ghostfirst, gate.ghostsecond, gate.ghostthird }.Select(g => g.GetComponent<NPCRaceghost>()).ToArray();
        Assert.All(ghosts, g => Assert.False(g.running));

        // Button 14 reopens the race menu without opening the shop.
        Input.SetKey(KeyCode.Joystick1Button14, true);
        Engine.Step();
        Input.SetKey(KeyCode.Joystick1Button14, false);
        Assert.True(menu.running);
        Assert.False(shop.running);
        Click(-160, 10);
        Start();
        PassGates(gate, 1);
        // After one gate, the loop waits up to 5000 steps for the first ghost to finish. A ghost
        // is then stopped with its counter at 0, and finishing the course still pays 600.
        for (int i = 0; i < 5000 && !gate.firstfinished; i++) Engine.Step();
        Assert.True(gate.firstfinished);
        Assert.False(gate.secondfinished);
        Assert.Contains(ghosts, g => !g.running && g.counter == 0);
        PassGates(gate, 26);
        Assert.Equal(6500 + 600, money.money);

        // Returning the box to the icon reopens the menu, and the third race pays 1250.
        GameObject.Find("PlaneNewBox").transform.position = IconSpot;
        Engine.Step();
        Click(-160, 10);
        Start();
        PassGates(gate, 27);
        Assert.Equal(7100 + 1250, money.money);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RaceWonThroughTheLateBoundMenuRD2PaysAndShowsTheReward()
    {
        // The same win through the RD2 menu, using the same dynamic setup.
        var gate = Level<RacingGuiscriptRD2>(out var menu);
        var money = GameObject.Find("MoneyManager").GetComponent<MoneyManager>();

        Engine.Step();
        Assert.True(menu.running);
        Click(-108, -122, 27);
        Start();
        Assert.True(GameObject.Find("PlaneNew").GetComponent<PlanebewegungRev>().raceactive);
        PassGates(gate, 27);

        Assert.Equal(5000 + 1500, money.money);
        Assert.Contains(menu.rewardgraphic1, World.Textures());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MineSlowsThePlaneToMinspeed_SpeederPushesItAlongItsAxis()
    {
        World.Reset();
        var plane = World.Plane();
        World.Obj("PlanePenelopeBox", new Vector3(0, 0, 500));
        var mine = World.Obj("RacingMine", new Vector3(1, 0, 0), collider: 1);
        World.Add<RacingMineScript>(mine);
        var speeder = World.Add<Racespeederscript>(World.Obj("RaceSpeeder", new Vector3(-3, 0, 0), collider: 2));

        // The mine sets speed to minspeed in one step and is destroyed.
        Engine.Step();

        Assert.Equal(plane.minspeed, plane.myspeed);
        Assert.False(mine);
        var box = GameObject.Find("PlaneNewBox").transform;
        // The speeder pushes the box along +z without changing x. The push amount read at step 10
        // has about halved 35 steps later.
        Engine.Steps(10);
        float push = speeder.ammountI;
        Engine.Steps(35);
        Assert.Equal(0, box.position.x);
        Assert.True(box.position.z > 15);
        Assert.InRange(speeder.ammountI, push * 0.45f, push * 0.55f);
        Assert.Empty(Engine.Errors);
    }
}
