/*
 * Checks that escape toggles the flight start menu and joystick button 9 toggles the intro start
 * menu, each drawn only while open. IntroPlane builds the intro level's plane by hand.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EscapeShowsAndHidesTheStartMenuAndButtonNineTheIntroOne()
    {
        World.Reset();
        var rev = World.Plane();
        var menu = rev.startMenu.GetComponent<GUIMenuStartmenu>().menu;
        Engine.Step();
        Assert.DoesNotContain(menu, World.Textures());
        World.Tap("escape");
        // While open, the menu texture must be drawn exactly once, at this rect.
        Assert.Equal(new Rect(312, 234, 400, 300), Assert.Single(Engine.Drawn, d => d.texture == menu).rect);
        World.Tap("escape");
        Assert.DoesNotContain(menu, World.Textures());
        Assert.Empty(Engine.Errors);

        var intro = IntroPlane();
        menu = intro.startMenu.GetComponent<GUIMenuStartmenuIntro>().menu;
        // The start button's input name comes from Input.Name rather than from a literal.
        var start = Input.Name(KeyCode.Joystick1Button9);
        World.Tap(start);
        Assert.Contains(menu, World.Textures());
        World.Tap(start);
        Assert.DoesNotContain(menu, World.Textures());
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The intro flight's plane, as its level holds it.</summary>
    internal static PlanebewegungRevIntro IntroPlane()
    {
        World.Reset();
        var box = World.Obj("PlaneNewBox");
        // The plane is a child of its box with a radius-2 collider, and the start menu carries a
        // 400 by 300 menu texture.
        var intro = World.Add<PlanebewegungRevIntro>(World.Obj("PlaneNew", tag: "player", parent: box, collider: 2));
        intro.playerBox = box.transform;
        intro.playerOne = intro.transform;
        intro.playerCam = World.Obj("MainCamera").transform;
        intro.startMenu = World.Obj("Startmenu");
        World.Add<GUIMenuStartmenuIntro>(intro.startMenu).menu = World.Tex("menu", 400, 300);
        return intro;
    }
}
