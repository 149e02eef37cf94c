using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene objects the scripts look up, as a level of the game would hold them, with
/// blank textures for the art.
/// </summary>
public static class World
{
    public static void Reset() => Engine.Reset();

    public static Texture2D Tex(string name, int width = 64, int height = 64) => new Texture2D(width, height) { name = name };

    public static GameObject Obj(string name, Vector3 position = default, string tag = null, GameObject parent = null, float collider = 0)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = position;
        if (collider > 0) go.AddComponent<Collider>().radius = collider;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

    /// <summary>An object the scripts instantiate: kept out of the running scene.</summary>
    public static GameObject Prefab(string name, string tag = null, float collider = 1) =>
        Engine.MakePrefab(Obj(name, tag: tag, collider: collider));

    public static GameObject Prefab<T>(string name, string tag = null, float collider = 1) where T : Component, new()
    {
        var prefab = Obj(name, tag: tag, collider: collider);
        prefab.AddComponent<T>();
        return Engine.MakePrefab(prefab);
    }

    /// <summary>
    /// The player's plane: "PlaneNewBox" holding "PlaneNew" (tagged "player") with PlanebewegungRev,
    /// its debris pieces, the death screen, the start menu and the shot prefabs; "MainCamera" too.
    /// </summary>
    public static PlanebewegungRev Plane(Vector3 position = default)
    {
        var box = Obj("PlaneNewBox", position);
        var plane = Obj("PlaneNew", position, "player", box, collider: 2);
        Add<Renderer>(plane);
        var rev = Add<PlanebewegungRev>(plane);
        rev.playerBox = box.transform;
        rev.playerOne = plane.transform;
        Obj("MainCamera", position + new Vector3(0, 300, 0));
        var graphics = Enumerable.Range(1, 15).Select(n =>
        {
            var piece = Obj("Debris" + n, position, parent: plane);
            Add<Renderer>(piece);
            return piece;
        }).ToArray();
        foreach (var field in typeof(PlanebewegungRev).GetFields().Where(f => f.Name.StartsWith("graphic")))
            field.SetValue(rev, graphics[int.Parse(field.Name.Substring(7)) - 1]);
        rev.DeathObject = Obj("DeathScreen");
        var death = Add<Deathanimation>(rev.DeathObject);
        death.blacklay = Tex("blacklay");
        death.animation1 = Tex("animation1");
        death.animation2 = Tex("animation2");
        death.animation3 = Tex("animation3");
        death.animation4 = Tex("animation4");
        death.animation5 = Tex("animation5");
        rev.startMenu = Obj("Startmenu");
        Add<GUIMenuStartmenu>(rev.startMenu).menu = Tex("menu", 400, 300);
        rev.grandExplosion = Prefab("Explosion", collider: 0);
        rev.Bullet = Prefab<Bulletskript>("Bullet", "bullet");
        rev.Bullet.GetComponent<Bulletskript>().explosion = rev.grandExplosion;
        rev.ShotgunBullet = Prefab("ShotgunBullet", "bullet");
        rev.Missiles = Prefab("Missiles", "bullet");
        rev.Missile = Prefab("Missile", "bullet");
        return rev;
    }

    /// <summary>"MoneyManager" with its HUD frame.</summary>
    public static MoneyManager Money()
    {
        var manager = Add<MoneyManager>(Obj("MoneyManager"));
        manager.moneyborder = Tex("moneyborder", 250, 80);
        return manager;
    }

    public static string[] Labels() => Engine.Drawn.Where(d => d.text != null).Select(d => d.text).ToArray();

    public static Texture[] Textures() => Engine.Drawn.Where(d => d.texture != null).Select(d => d.texture).ToArray();

    /// <summary>Holds the keys for one step, then lets go.</summary>
    public static void Tap(params string[] keys)
    {
        foreach (var key in keys) Input.SetKey(key, true);
        Engine.Step();
        foreach (var key in keys) Input.SetKey(key, false);
        Engine.Step();
    }
}
