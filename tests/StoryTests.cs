/*
 * Checks the radio dialogue scripts against what the GUITalker draws each step. Speaker attaches a
 * dialogue script, fills every public Texture2D field with a texture named after that field so Box
 * can compare portraits by name, and wires the script to the talker. The tests pin the step at
 * which each day's opening lines appear, and the solid-then-fading life of the box. They also
 * cover a trigger zone that speaks, spawns support planes and shows buttons, and the ending, which
 * returns to the title after a late click or after step 5000.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
    static GUITalker Talker() => World.Add<GUITalker>(World.Obj("Talker"));

    /// <summary>The script with every portrait field set to a blank texture named after the field.</summary>
    static T Speaker<T>(GUITalker talker) where T : MonoBehaviour, new()
    {
        // The object is named after the type. GetFields without binding flags yields only the
        // public fields.
        var script = World.Add<T>(World.Obj(typeof(T).Name));
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            field.SetValue(script, World.Tex(field.Name, 128, 128));
        // T must declare a public field named Talker; otherwise GetField returns null and this
        // line throws.
        typeof(T).GetField("Talker").SetValue(script, talker.gameObject);
        return script;
    }

    /// <summary>
    /// Each entry is one GUITalker draw from the last step, as a string; the tests expect the
    /// portrait's texture name followed by the line's text.
    /// </summary>
    static string[] Box() =>
        Engine.Drawn.Where(d => d.by is GUITalker).Select(d => d.ToString()).ToArray();

    [Theory]
    [InlineData(typeof(TimedDialoguesRD1), 50, "Finally! The new Eelseason, damn I missed this!", "picLouis",
        250, "Settle down Louis, remember what happened to you last year?", "picKlaus")]
    [InlineData(typeof(TimedDialoguesRD2), 50, "New day, new luck! Here I come!", "picFlorina",
        250, "Ey Florina! You nearly hit my plane this time!", "picHerbert")]
    [InlineData(typeof(TimedDialoguesRD3), 50, "Yawn, its too early to be flying allready", "picKlaus",
        250, "You see those Cargoloaders down there? Show some respect to them!", "picJakob")]
    public void DayRadioLineShowsWithItsPortraitAtItsStepAndTheNextLineReplacesIt(
        System.Type day, int step, string line, string portrait, int nextStep, string nextLine, string nextPortrait)
    {
        World.Reset();
        var talker = Talker();
        // The type arrives as a runtime value, so the private static generic Speaker is bound
        // through reflection; both the NonPublic and Static flags are needed to find it.
        typeof(StoryTests).GetMethod(nameof(Speaker), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .MakeGenericMethod(day).Invoke(null, new object[] { talker });

        // One step short, the line must be absent; the next step shows portrait and line together
        // (for example, nothing at step 49, both at step 50).
        Engine.Steps(step - 1);
        Assert.DoesNotContain(line, Box());
        Engine.Step();
        Assert.Equal(new[] { portrait, line }, Box());

        // Advancing nextStep - step (250 - 50 = 200) steps reaches the second line, which replaces
        // the first instead of being added to it.
        Engine.Steps(nextStep - step);
        Assert.Equal(new[] { nextPortrait, nextLine }, Box());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DialogueBoxStaysSolidThenFadesAndGoesWhenNoNewLineComes()
    {
        World.Reset();
        Speaker<TimedDialoguesRD2>(Talker());

        // At step 3900 the last RD2 line is fully opaque. At 4000 the portrait is half
        // transparent, and by 4101 the box draws nothing.
        Engine.Steps(3500 + 400);
        Assert.Equal(1f, Engine.Drawn.Single(d => d.text == "Radio out, the eel is coming soon").color.a, 2);
        Engine.Steps(100);
        Assert.Equal(0.5f, Engine.Drawn.Single(d => d.by is GUITalker && d.texture != null).color.a, 2);
        Engine.Steps(101);
        Assert.Empty(Box());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SupportZoneSaysItsLineSpawnsTheThreeSupportPlanesShowsTheButtonsAndGoes()
    {
        World.Reset();
        var talker = Talker();
        // The player starts 40 units from the zone, so two steps pass without a trigger; moving it
        // to x -4 sets the zone off on the next step.
        var player = World.Obj("PlaneNew", new Vector3(-40, 10, 0), "player", collider: 2);
        var zone = World.Obj("Zone", new Vector3(0, 10, 0), collider: 5);
        var trigger = World.Add<DialogueTrigger>(zone);
        trigger.message = "Here come the big guns!";
        trigger.picture = World.Tex("picPenelopeHappy");
        trigger.Texter = talker.gameObject;
        trigger.myplane = player;
        trigger.instantiateplanes = true;
        trigger.plane1 = World.Prefab("Wing", collider: 0);
        trigger.plane2 = World.Prefab("Fighter", collider: 0);
        trigger.plane3 = World.Prefab("Gunship", collider: 0);
        trigger.showbuttons = true;
        trigger.buttons = World.Tex("buttons", 300, 200);
        trigger.buttonshower = World.Obj("Buttonshower");
        World.Add<Buttonsfader>(trigger.buttonshower);
        // A non-player object overlaps the zone from the start; it must neither trigger the zone
        // nor be removed.
        var stranger = World.Obj("Stranger", new Vector3(1, 10, 0), collider: 1);

        Engine.Steps(2);
        Assert.True(zone);
        Assert.Empty(Box());

        player.transform.position = new Vector3(-4, 10, 0);
        Engine.Step();
        // The zone is destroyed on the step the player enters it, and the line shows one step
        // later.
        Assert.False(zone);
        Engine.Step();
        Assert.Equal(new[] { "picPenelopeHappy", "Here come the big guns!" }, Box());
        // The three planes are expected at fixed spawn points spaced 10 apart on x and z.
        Assert.Equal(new Vector3(-1300, 20, 100), GameObject.Find("Wing(Clone)").transform.position);
        Assert.Equal(new Vector3(-1320, 20, 120), GameObject.Find("Fighter(Clone)").transform.position);
        Assert.Equal(new Vector3(-1310, 20, 110), GameObject.Find("Gunship(Clone)").transform.position);
        Assert.Contains(trigger.buttons, World.Textures());
        Assert.True(stranger);
        Assert.Empty(Engine.Errors);
    }

    static TimedDialoguesEnd Ending()
    {
        var end = Speaker<TimedDialoguesEnd>(Talker());
        end.picEndscreen = World.Tex("picEndscreen", 1024, 512);
        end.picThankYou = World.Tex("picThankYou", 1024, 512);
        return end;
    }

    [Fact]
    public void EndingSpeaksFadesInTheEndScreenAndTheThankYouAndAClickAfterThatReturnsToTheTitle()
    {
        World.Reset();
        TimedDialoguesEnd end = null;
        // Level 5 builds the ending and level 0 only a Title object, so the return can be seen by
        // name.
        Engine.RegisterLevel(5, () => end = Ending());
        Engine.RegisterLevel(0, () => World.Obj("Title"));
        Engine.Load(5);

        Engine.Steps(50);
        Assert.Equal(new[] { "picAndreasNormal", "Here I am Penelope!" }, Box());
        Engine.Steps(2250 - 50);
        Assert.Equal(new[] { "picAndreasErschreckt", "!!" }, Box());
        // Expected rect is 1024 x 512 with y = 384 - 256 + 30 = 158, which centres it vertically
        // on 384 and moves it down 30.
        var screen = new Rect(0, 384 - 256 + 30, 1024, 512);
        Assert.Equal(screen, Engine.Drawn.Single(d => d.texture == end.picEndscreen).rect);

        // The mouse is held from step 2250, yet level 5 must stay through step 2900. At that point
        // the end screen's alpha is 1.5 and the thank-you image is still at 0, and the next step
        // loads level 0.
        Input.SetKey(KeyCode.Mouse0, true);
        Engine.Steps(2900 - 2250);
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(1.5f, Engine.Drawn.Single(d => d.texture == end.picEndscreen).color.a, 2);
        Assert.Equal(0f, Engine.Drawn.Single(d => d.texture == end.picThankYou).color.a, 2);
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Title"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EndingLeftAloneReturnsToTheTitleAfterStep5000()
    {
        World.Reset();
        Engine.RegisterLevel(5, () => Ending());
        Engine.Load(5);

        // Left alone, the ending stays on level 5 through step 5000 and loads level 0 on step
        // 5001.
        Engine.Steps(5000);
        Assert.Equal(5, Application.loadedLevel);
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Empty(Engine.Errors);
    }
}
