/*
 * Tests the title screen, its attract video and the intro level that follows. Title builds the
 * layered title screen with menu and video music sources and a tilting camera. Intro builds the
 * intro plane inside its box, a high camera, a start menu, the companion, and a dialogue timeline
 * whose every Texture2D field gets a texture named after that field. DrawnBy and Box read back
 * what components drew in the last step. The tests follow the start press through the level load
 * and fade-in, the idle video loop, the timed intro script, the zones that lift the plane's locks,
 * the finish fade to day one, and the skip menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    static GUIBlacklay Title()
    {
        var title = World.Add<GUIBlacklay>(World.Obj("Title"));
        title.Underlay = World.Tex("Underlay", 2048, 1536);
        title.Overlay = World.Tex("Overlay", 1024, 768);
        title.Middlelay = World.Tex("Middlelay", 800, 600);
        title.PressStart = World.Tex("PressStart", 300, 60);
        title.blacklay = World.Tex("blacklay");
        title.Solid = World.Tex("Solid");
        title.Logo = World.Tex("Logo", 512, 256);
        // The tests stop this video by hand to stand for the film reaching its end.
        title.video = new MovieTexture(640, 360) { name = "video" };
        title.muckeContini = World.Obj("MusicMenu");
        // Only the menu music plays at first; the video music source is left stopped.
        World.Add<AudioSource>(title.muckeContini).Play();
        title.muckeVideo = World.Obj("MusicVideo");
        World.Add<AudioSource>(title.muckeVideo);
        // Cameratilting moves this camera; after 100 steps it is expected at x 10 and z 20.
        World.Add<Cameratilting>(World.Obj("MainCamera", new Vector3(0, 50, 0)));
        return title;
    }

    /// <summary>
    /// Textures of the draws made by a T component in the last step, in draw order.
    /// </summary>
    static Texture[] DrawnBy<T>() => Engine.Drawn.Where(d => d.by is T).Select(d => d.texture).ToArray();

    static string[] Box() => Engine.Drawn.Where(d => d.by is GUITalker).Select(d => d.ToString()).ToArray();

    [Fact]
    public void TitleStartFadesToTheLogoLowersTheMusicAndLoadsTheIntroWhichFadesInFromBlack()
    {
        World.Reset();
        var title = Title();
        var music = title.muckeContini.GetComponent<AudioSource>();
        Blacklaystart fadeIn = null;
        // Level 1 holds only a Blacklaystart fade with its own black texture; fadeIn is captured
        // for the final check.
        Engine.RegisterLevel(1, () => (fadeIn = World.Add<Blacklaystart>(World.Obj("Blacklay"))).blacklay = World.Tex("blacklay"));

        Engine.Steps(100);
        var camera = GameObject.Find("MainCamera").transform.position;
        Assert.Equal(10f, camera.x, 3);
        Assert.Equal(20f, camera.z, 3);
        // Before any input, the press-start prompt shows and the logo does not.
        Assert.Contains(title.PressStart, World.Textures());
        Assert.DoesNotContain(title.Logo, World.Textures());

        World.Tap("return");
        Engine.Steps(9);
        // Nine steps after the return press, the menu music is at 0.7 and the logo at alpha 0.04,
        // the start of its fade-in.
        Assert.Equal(0.7f, music.volume, 3);
        Assert.Equal(0.04f, Engine.Drawn.Single(d => d.texture == title.Logo).color.a, 3);

        // The title is still on level 0 after 730 more steps and on level 1 within 20 more. The
        // load destroys the title object.
        Engine.Steps(730);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Steps(20);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(title);
        // After the load exactly one texture is drawn. It starts at alpha 1 or above and falls
        // below 0.7 within 100 steps.
        Assert.True(Engine.Drawn.Single().color.a >= 1);
        Engine.Steps(100);
        Assert.Equal(fadeIn.blacklay, Engine.Drawn.Single().texture);
        Assert.True(Engine.Drawn.Single().color.a < 0.7f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IdleTitlePlaysTheAttractVideoWithItsSoundAndGoesBackToTheMenuWhenTheFilmEnds()
    {
        World.Reset();
        var title = Title();
        var menuMusic = title.muckeContini.GetComponent<AudioSource>();
        var videoMusic = title.muckeVideo.GetComponent<AudioSource>();

        // With no input the video starts between step 2500 and 2600. Video music then replaces
        // menu music and the prompt disappears.
        Engine.Steps(2500);
        Assert.False(title.video.isPlaying);
        Engine.Steps(100);
        Assert.True(title.video.isPlaying);
        Assert.True(videoMusic.isPlaying);
        Assert.False(menuMusic.isPlaying);
        Assert.Contains(title.video, World.Textures());
        Assert.DoesNotContain(title.PressStart, World.Textures());

        // One step after the film stops, the menu is back with counter 0 and starting false, so
        // the idle wait begins again from zero.
        title.video.Stop();
        Engine.Step();
        Assert.False(videoMusic.isPlaying);
        Assert.True(menuMusic.isPlaying);
        Assert.Contains(title.PressStart, World.Textures());
        Assert.Equal(0, title.counter);
        Assert.False(title.starting);

        // A second idle spell starts the video again; joystick button 9 cancels it at once and
        // restores the menu music.
        Engine.Steps(2600);
        Assert.True(videoMusic.isPlaying);
        World.Tap("joystick1button9");
        Assert.False(videoMusic.isPlaying);
        Assert.True(menuMusic.isPlaying);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>The intro level: the stalled plane, its companion, the timeline with the talker, the logos and the hints.</summary>
    static TimedDialoguesIntro Intro()
    {
        var box = World.Obj("PlaneNewBox", new Vector3(0, 10, 0));
        // The plane object is a child of PlaneNewBox and both start at height 10; the plane script
        // gets the object, its box and a camera placed 300 up.
        var planeObject = World.Obj("PlaneNew", new Vector3(0, 10, 0), "player", box, collider: 2);
        var plane = World.Add<PlanebewegungRevIntro>(planeObject);
        plane.playerOne = planeObject.transform;
        plane.playerBox = box.transform;
        plane.playerCam = World.Obj("MainCamera", new Vector3(0, 300, 0)).transform;
        plane.startMenu = World.Obj("Startmenu");
        World.Add<GUIMenuStartmenuIntro>(plane.startMenu).menu = World.Tex("menu", 400, 300);
        plane.Bullet = World.Prefab("Bullet", "bullet", collider: 0);
        // The companion box starts behind and to the side of the player. The first intro test
        // expects it within 10 units of the player box by step 5770.
        var penelope = World.Obj("PlanePenelopeBox", new Vector3(-5, 10, -2));
        World.Obj("PlanePenelope", new Vector3(-5, 10, -2), parent: penelope);
        World.Add<FinderSecondIntro>(penelope);

        var timeline = World.Add<TimedDialoguesIntro>(World.Obj("Timeline"));
        // Each public Texture2D field of the timeline gets a 128x128 texture named after the
        // field, which is how Box and DrawnBy can match portraits and logos.
        foreach (var field in typeof(TimedDialoguesIntro).GetFields().Where(f => f.FieldType == typeof(Texture2D)))
            field.SetValue(timeline, World.Tex(field.Name, 128, 128));
        timeline.myPlane = planeObject;
        timeline.Talker = World.Obj("Talker");
        World.Add<GUITalker>(timeline.Talker);
        // Smoke, logo fader and button fader objects are created and assigned to the timeline in
        // the same expressions that add their components.
        World.Add<ParticleEmitter>(timeline.Particles = World.Obj("Smoke"));
        World.Add<Logosfader>(timeline.logosfader = World.Obj("Logos"));
        World.Add<Buttonsfader>(timeline.ButtonsFader = World.Obj("Buttons"));
        return timeline;
    }

    static GameObject Ring<T>() where T : Component, new()
    {
        // Object named after T, holding a Renderer and a T.
        var ring = World.Obj(typeof(T).Name);
        World.Add<Renderer>(ring);
        World.Add<T>(ring);
        return ring;
    }

    [Fact]
    public void IntroSpeaksStallsTheEngineShowsTheLogosAndHandsOverControl()
    {
        World.Reset();
        var timeline = Intro();
        var plane = timeline.myPlane.GetComponent<PlanebewegungRevIntro>();
        var smoke = timeline.Particles.GetComponent<ParticleEmitter>();

        // Timeline checkpoints: the first line at step 200. At step 310, smoke emission 1 to 5 and
        // logo Textur0. At step 800, the stall line with speeds below 0.015 and maxspeed 0.405. At
        // step 1071, logo Textur3.
        Engine.Steps(200);
        Assert.Equal(new[] { "picAndreasZweifelnd", "Damn! I'm totally lost!!" }, Box());
        Engine.Steps(110);
        Assert.Equal((1f, 5f), (smoke.minEmission, smoke.maxEmission));
        Assert.Equal(new Texture[] { timeline.Textur0 }, DrawnBy<Logosfader>());

        Engine.Steps(490);
        Assert.Equal(new[] { "picAndreasSauer", "Ah great!! Why did you have break down now, girl??" }, Box());
        Assert.True(plane.myspeed < 0.015f && plane.minspeed < 0.015f);
        Assert.Equal(0.405f, plane.maxspeed, 3);
        Engine.Steps(271);
        Assert.Equal(new Texture[] { timeline.Textur3 }, DrawnBy<Logosfader>());

        // Holding w from step 1071 for 5250 - 1071 steps reaches step 5250 and the restart line.
        // The plane is then expected at myspeed 0.01 and maxspeed 0.45 with alllocked cleared.
        Input.SetKey("w", true);
        Engine.Steps(5250 - 1071);
        Assert.Equal(new[] { "picPenelopeHappy", "Just hit the gas a few times and hope for the best" }, Box());
        Assert.Equal(new Texture[] { timeline.ButtonsTexture }, DrawnBy<Buttonsfader>());
        Assert.Equal((1f, 3f), (smoke.minEmission, smoke.maxEmission));
        Assert.Equal(0.01f, plane.myspeed);
        Assert.Equal(0.45f, plane.maxspeed);
        Assert.False(plane.alllocked);

        // With w still held, 520 more steps (to step 5770) must push the speed above 0.2 while the
        // companion stays close.
        Engine.Steps(520);
        Assert.True(plane.myspeed > 0.2f);
        var companion = GameObject.Find("PlanePenelopeBox").transform.position;
        Assert.True((companion - plane.playerBox.position).magnitude < 10);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IntroZonesSayTheirLinesReleaseTheLocksAndTheFinishFadesToDayOne()
    {
        World.Reset();
        var timeline = Intro();
        var plane = timeline.myPlane.GetComponent<PlanebewegungRevIntro>();
        var talker = timeline.Talker;

        // The zones lie 20 apart on x (steer at 20, unlock at 40, finish at 60), so the plane
        // meets them in that order.
        var steer = World.Add<DialogueTriggerUnlocker>(World.Obj("SteerZone", new Vector3(20, 10, 0), collider: 3));
        steer.message = "Use the stick to steer!";
        steer.picture = timeline.picPenelopeHappy;
        steer.Texter = talker;
        steer.myplane = timeline.myPlane;
        var radar = World.Add<HUDRingmanager>(World.Obj("HUDRings"));
        radar.EnemyRing1 = Ring<HUDRingEnemy>();
        radar.EnemyRing2 = Ring<HUDRingEnemy>();
        radar.EnemyRing3 = Ring<HUDRingEnemy>();
        radar.PenelopeRing = Ring<HUDRingPenelope>();
        radar.HomeRing = Ring<HUDRingHome>();
        radar.RaceRing = Ring<HUDRingRace>();
        var unlock = World.Add<DialogueTrigger>(World.Obj("UnlockZone", new Vector3(40, 10, 0), collider: 3));
        unlock.message = "Your gun and radar work again!";
        unlock.picture = timeline.picPenelopeLachend;
        unlock.Texter = talker;
        unlock.myplane = unlock.playerOne = timeline.myPlane;
        // This zone lifts the plane's special lock and, through radarOne, the ring manager's radar
        // lock.
        unlock.unlockspecial = unlock.unlockradar = true;
        unlock.radarOne = radar.gameObject;

        var end = World.Add<BlacklayEnd>(World.Obj("Blacklay"));
        end.blacklay = World.Tex("blacklay");
        var finish = World.Add<Finishingscript>(World.Obj("Finish", new Vector3(60, 10, 0), collider: 3));
        finish.myplane = finish.playerOne = timeline.myPlane;
        finish.finisher = end.gameObject;
        finish.playerCam = plane.playerCam.gameObject;
        finish.audiosource = World.Obj("Music");
        var music = World.Add<AudioSource>(finish.audiosource);
        Engine.RegisterLevel(2, () => World.Obj("Day1"));

        // Step 30 frees the stick and shows the steer line. The special lock holds until the
        // unlock zone about 40 steps later.
        Engine.Steps(29);
        Assert.True(plane.axislocked);
        Engine.Step();
        Assert.False(plane.axislocked);
        Assert.Equal(new[] { "picPenelopeHappy", "Use the stick to steer!" }, Box());
        Assert.True(plane.speciallocked);

        Engine.Steps(40);
        Assert.False(plane.speciallocked);
        Assert.False(radar.radarlocked);
        Assert.Equal(new[] { "picPenelopeLachend", "Your gun and radar work again!" }, Box());
        // Each triggered zone is destroyed, so Find returns null for both.
        Assert.Null(GameObject.Find("SteerZone"));
        Assert.Null(GameObject.Find("UnlockZone"));

        Engine.Steps(40);
        // By step 110 the finish has started the fade and stopped the plane's camera from
        // following.
        Assert.True(end.started);
        Assert.False(plane.camerarunning);
        var camera = plane.playerCam.position;
        Engine.Steps(100);
        // Over these 100 steps the camera moves by exactly (100, 400, 0).
        Assert.Equal(camera + new Vector3(100, 400, 0), plane.playerCam.position);
        // Volume and fade alpha follow the fade counter. At counter 100, volume is 1 - 0.2 = 0.8
        // and alpha is -3 + 0.5 = -2.5, so the black becomes visible only after counter 600.
        Assert.Equal(1 - 0.002f * end.counter, music.volume, 3);
        Assert.Equal(-3 + 0.005f * end.counter, Engine.Drawn.Single(d => d.texture == end.blacklay).color.a, 3);

        // Stepping 790 - counter brings the counter to 790 with level 0 still loaded; level 2
        // follows within 20 more steps.
        Engine.Steps(790 - (int)end.counter);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Steps(20);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Day1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IntroMenuOpensOnStartAndOnlyThenItsButtonSkipsToDayOne()
    {
        World.Reset();
        Intro();
        var menu = World.Add<Intromenu>(World.Obj("Intromenu"));
        menu.menu = World.Tex("intromenu", 400, 300);
        Engine.RegisterLevel(2, () => World.Obj("Day1"));

        // Button 16 does nothing while the menu is closed. Button 9 opens it, and button 16 then
        // loads level 2.
        World.Tap("joystick1button16");
        Assert.Equal(0, Application.loadedLevel);
        Assert.DoesNotContain(menu.menu, World.Textures());
        World.Tap("joystick1button9");
        Assert.Contains(menu.menu, World.Textures());
        World.Tap("joystick1button16");
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Day1"));
        Assert.Empty(Engine.Errors);
    }
}
