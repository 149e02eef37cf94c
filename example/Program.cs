// An example that sets the game going on the engine stand-in. It does the engine's part and no
// more: it builds a day level in code as its scene would hold it (blank textures for the art),
// registers it as the builder of the day levels 2 to 5, loads level 2 and runs steps.
// Each line of standard input is a step count and the keys and axes held for those steps:
//   200 Joystick1Button19 Horizontal=1    throttle, full right
//   50 Mouse1                              shoot
//   1 y                                    open the shop
// A key is a KeyCode name or a key string ("y"); Name=value sets an axis. After each line it
// prints what OnGUI drew in the last step and the plane's position, speed and health. An empty
// input runs the take-off (600 steps). Run: dotnet run --project example < input.txt
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static Texture2D Tex(string name, int width = 64, int height = 64) => new Texture2D(width, height) { name = name };

    static GameObject Obj(string name, Vector3 position = default, string tag = null, GameObject parent = null, float collider = 0)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = position;
        if (collider > 0) go.AddComponent<Collider>().radius = collider;
        return go;
    }

    static GameObject Prefab<T>(string name, string tag = null, float collider = 1) where T : Component, new()
    {
        var go = Obj(name, tag: tag, collider: collider);
        go.AddComponent<T>();
        return Engine.MakePrefab(go);
    }

    /// <summary>The scene of a day level.</summary>
    static void DayLevel()
    {
        // The player's plane, its debris, death screen, start menu and shots.
        var box = Obj("PlaneNewBox");
        var plane = Obj("PlaneNew", tag: "player", parent: box, collider: 2);
        plane.AddComponent<Renderer>();
        var rev = plane.AddComponent<PlanebewegungRev>();
        rev.playerBox = box.transform;
        rev.playerOne = plane.transform;
        Obj("MainCamera", new Vector3(0, 300, 0));
        for (int n = 1; n <= 15; n++)
        {
            var piece = Obj("Debris" + n, parent: plane);
            piece.AddComponent<Renderer>();
            typeof(PlanebewegungRev).GetField("graphic" + n).SetValue(rev, piece);
        }
        rev.DeathObject = Obj("DeathScreen");
        var death = rev.DeathObject.AddComponent<Deathanimation>();
        death.blacklay = Tex("blacklay");
        death.animation1 = Tex("animation1");
        death.animation2 = Tex("animation2");
        death.animation3 = Tex("animation3");
        death.animation4 = Tex("animation4");
        death.animation5 = Tex("animation5");
        rev.startMenu = Obj("Startmenu");
        rev.startMenu.AddComponent<GUIMenuStartmenu>().menu = Tex("menu", 400, 300);
        rev.grandExplosion = Engine.MakePrefab(Obj("Explosion"));
        rev.Bullet = Prefab<Bulletskript>("Bullet", "bullet");
        rev.Bullet.GetComponent<Bulletskript>().explosion = rev.grandExplosion;
        // The day's weapon (shoot type 2 after the reload) fires these pellets.
        var pellet = Obj("ShotgunBullet", tag: "bullet", collider: 1);
        pellet.AddComponent<BulletskriptShotgun>().explosion = rev.grandExplosion;
        var body = Obj("body", parent: pellet);
        body.AddComponent<Renderer>();
        body.AddComponent<TrailRenderer>();
        rev.ShotgunBullet = Engine.MakePrefab(pellet);
        rev.Missiles = Engine.MakePrefab(Obj("Missiles", tag: "bullet", collider: 1));
        rev.Missile = Engine.MakePrefab(Obj("Missile", tag: "bullet", collider: 1));

        // The magnet and the part models the shop and the save put their textures on.
        var magnet = Obj("PlayerKanone", parent: plane);
        magnet.AddComponent<Renderer>();
        magnet.AddComponent<SuckscriptPlayer>();
        foreach (var part in new[] { "Fluegel", "Heck", "Body" })
            foreach (var model in new[] { "", "2Test", "3Back", "4Back" })
                Obj("Grafik" + part + model, parent: plane).AddComponent<Renderer>();
        Obj("GrafikAntrieb", parent: plane).AddComponent<Renderer>();
        Obj("GrafikKanone", parent: plane).AddComponent<Renderer>();

        // The HUD, the shop and its icon, the save, the rewards, the talker and the day light.
        Obj("MoneyManager").AddComponent<MoneyManager>().moneyborder = Tex("moneyborder", 250, 80);
        var shopObject = Obj("HUDShop");
        var shop = shopObject.AddComponent<GUIMenuShop>();
        shop.backGround = Tex("shop", 600, 400);
        var slots = new[] { shop.fluegelTextures, shop.heckTextures, shop.bodyTextures, shop.antriebTextures, shop.magnetTextures, shop.weaponTextures };
        for (int k = 0; k < slots.Length; k++)
            for (int n = 0; n < slots[k].Length; n++)
                slots[k][n] = Tex("part" + k + "-" + n, 32, 32);
        Obj("IconShop", new Vector3(150, 10, -40), collider: 5).AddComponent<IconShop>().ShopMenu = shopObject;
        if (!GameObject.Find("SaveLoader")) Obj("SaveLoader").AddComponent<SaveLoader>();
        Obj("Initialiser").AddComponent<Initilaiser>();
        Obj("RewarderManager").AddComponent<GUIRewarder>();
        var talker = Obj("Talker");
        talker.AddComponent<GUITalker>().face2 = Tex("face2", 128, 128);
        var light = Obj("Light1");
        light.AddComponent<Light>();
        var day = light.AddComponent<i>();
        day.Light1 = light;
        day.Talker = talker;
        day.picPenelope = Tex("picPenelope", 128, 128);
        day.blacklay = Tex("blacklay");

        // Cargo on the way, and an enemy fighter with its shot and the crates it drops.
        foreach (var x in new[] { 30, 80 })
            Obj("Moneycrate", new Vector3(x, 10, 0), collider: 1).AddComponent<Moneycrate>();
        foreach (var x in new[] { 55, 110 })
            Obj("Powerup", new Vector3(x, 10, 0), collider: 1).AddComponent<Powerupscript2>();
        var enemy = Obj("EnemyThirdEasy", new Vector3(-150, 10, 100), "enemy", collider: 3);
        var fighter = enemy.AddComponent<EnemyThirdEasy>();
        fighter.grafik = Obj("EnemyGrafik", new Vector3(-150, 10, 100), parent: enemy);
        fighter.grafik.AddComponent<Renderer>();
        fighter.shot = Prefab<BulletskriptEnemy>("EnemyShot");
        fighter.shot.GetComponent<BulletskriptEnemy>().explosion = rev.grandExplosion;
        fighter.healthcrate = Prefab<Healthcrate>("Healthcrate");
        fighter.moneycrate = Prefab<Moneycrate>("Moneycrate");
    }

    static void Main()
    {
        for (int level = 2; level <= 5; level++) Engine.RegisterLevel(level, DayLevel);
        Engine.Load(2);

        var lines = new List<string>();
        for (string line; (line = Console.ReadLine()) != null;)
            if (line.Trim() != "") lines.Add(line);
        if (lines.Count == 0) lines.Add("600");

        foreach (var line in lines)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            foreach (var word in words.Skip(1))
            {
                var axis = word.Split('=');
                if (axis.Length == 2) Input.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
                else if (!char.IsDigit(word[0]) && Enum.TryParse(word, out KeyCode key)) Input.SetKey(key, true);
                else Input.SetKey(word, true);
            }
            Engine.Steps(int.Parse(words[0]));
            Input.Release();

            Console.WriteLine("> " + line + "   (step " + Engine.Frame + ", level " + Application.loadedLevel + ")");
            Console.WriteLine("  drawn: " + string.Join(", ", Engine.Drawn.Select(d => d.text != null ? "\"" + d.text + "\"" : d.texture ? d.texture.name : "(no texture)")));
            var planeObject = GameObject.Find("PlaneNew");
            if (planeObject)
            {
                var rev = planeObject.GetComponent<PlanebewegungRev>();
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  plane: position {0}, speed {1:F3}, health {2:F1}",
                    planeObject.transform.position, rev.myspeed, rev.health));
            }
        }

        if (Engine.Errors.Count == 0) Console.WriteLine("No script errors.");
        else Console.WriteLine(Engine.Errors.Count + " script errors:");
        foreach (var error in Engine.Errors) Console.WriteLine("  " + error.GetType().Name + ": " + error.Message);
    }
}
