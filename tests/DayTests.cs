/*
 * Plays one day level from its load to the load of the next, checking timed drawings, the light's
 * colour, saved money, the closing line and the fade. Day builds the scene; Engine.RegisterLevel
 * ties it to level 2 so Engine.Load(2) builds it, while level 3 only creates a Day2 object to show
 * it loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DayTests
{
    /// <summary>A day level: the day cycle with its light and talker, the day's cards, and what SaveLoader saves from.</summary>
    static i Day()
    {
        var box = World.Obj("PlaneNewBox");
        var plane = World.Add<PlanebewegungRev>(World.Obj("PlaneNew", tag: "player", parent: box));
        plane.playerBox = box.transform;
        plane.playerOne = plane.transform;
        World.Obj("MainCamera");
        World.Money();
        World.Add<GUIMenuShop>(World.Obj("HUDShop"));
        var magnet = World.Obj("PlayerKanone");
        World.Add<Renderer>(magnet);
        World.Add<SuckscriptPlayer>(magnet);
        World.Add<SaveLoader>(World.Obj("SaveLoader"));
        World.Add<GUIMenuDayFront>(World.Obj("DayFront")).backgroundTextur = World.Tex("dayFront", 512, 256);
        World.Add<GUIMenuDayBack>(World.Obj("DayBack")).backgroundTextur = World.Tex("dayBack", 450, 200);

        var day = World.Add<i>(World.Obj("Daycycle"));
        day.Talker = World.Obj("Talker");
        World.Add<GUITalker>(day.Talker);
        day.picPenelope = World.Tex("picPenelope", 128, 128);
        day.blacklay = World.Tex("blacklay");
        World.Add<Light>(day.Light1 = World.Obj("Sun"));
        day.Light2 = World.Obj("Moon");
        return day;
    }

    /// <summary>
    /// Returns the single drawing made with the named texture, or null; SingleOrDefault throws if
    /// two drawings share that texture name.
    /// </summary>
    static Engine.Drawing Drawn(string texture) => Engine.Drawn.SingleOrDefault(d => d.texture?.name == texture);

    [Fact]
    public void DayShowsItsCardRampsTheLightSavesSaysTheLastLineFadesAndLoadsTheNextDay()
    {
        World.Reset();
        i day = null;
        Engine.RegisterLevel(2, () => day = Day());
        Engine.RegisterLevel(3, () => World.Obj("Day2"));
        Engine.Load(2);
        var sun = day.Light1.GetComponent<Light>();

        // Step totals: at 50 the two cards' alphas are checked, at 500 the sun's green, and at 501
        // both cards must be gone.
        Engine.Steps(50);
        Assert.Equal(1f, Drawn("dayFront").color.a, 3);
        Assert.Equal(0.76f, Drawn("dayBack").color.a, 3);
        Engine.Steps(450);
        Assert.Equal(0.625f, sun.color.g, 3);
        Engine.Step();
        Assert.Null(GameObject.Find("DayFront"));
        Assert.Null(GameObject.Find("DayBack"));

        GameObject.Find("MoneyManager").GetComponent<MoneyManager>().money = 1234;
        // Runs on to 18501 steps in total, by which the money set above must have been saved, the
        // sun's red must be 0.3, and the last line and picture must be shown.
        Engine.Steps(18501 - 501);
        var saver = GameObject.Find("SaveLoader").GetComponent<SaveLoader>();
        Assert.Equal(1234, saver.money);
        Assert.Equal(0.3f, sun.color.r, 2);
        Assert.Contains("Ok, thats it for today. Lets continue tomorrow", World.Labels());
        Assert.Contains(day.picPenelope, World.Textures());
        Assert.Equal(0f, Drawn("blacklay").color.a, 3);

        // The black overlay's alpha rises from 0 to 0.5 over 300 steps; the level stays 2 through
        // step 19100 and is 3 at step 19101, with the same SaveLoader instance still in the scene.
        Engine.Steps(300);
        Assert.Equal(0.5f, Drawn("blacklay").color.a, 3);
        Engine.Steps(299);
        Assert.Equal(2, Application.loadedLevel);
        Engine.Step();
        Assert.Equal(3, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Day2"));
        Assert.Same(saver, GameObject.Find("SaveLoader").GetComponent<SaveLoader>());
        Assert.Empty(Engine.Errors);
    }
}
