// Stand-in for the game engine's main loop and its static services (the engine is a host program
// and is not rebuilt). The host (a test or the example) builds a scene in code, sets the input and
// calls Engine.Step(), which sends the scripts their messages in the engine's order:
// Awake and Start for new scripts, FixedUpdate, triggers, Update, coroutines, OnGUI, then the
// destroys and the level load. One step is one fixed 0.02 s frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int levelToLoad = -1;

        /// <summary>What OnGUI drew in the last step, in drawing order.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();

        /// <summary>Exceptions the scripts threw; each was printed and the step went on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Steps run since the last reset.</summary>
        public static int Frame { get; private set; }

        public sealed class Drawing
        {
            public Rect rect;
            public Texture texture;
            public string text;
            public Color color;
            public MonoBehaviour by;

            public override string ToString() => text ?? (texture == null ? "(no texture)" : texture.name);
        }

        /// <summary>Clears the scene, the prefabs, the levels, the input and the clock.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            levels.Clear();
            touching.Clear();
            Drawn.Clear();
            Errors.Clear();
            levelToLoad = -1;
            Frame = 0;
            Application.loadedLevel = 0;
            Input.Reset();
            Random.InitState(1);
        }

        /// <summary>The builder that makes a level's scene when Application.LoadLevel loads it.</summary>
        public static void RegisterLevel(int level, Action build) => levels[level] = build;

        /// <summary>Takes the object and its children out of the running scene, to be instantiated by the scripts.</summary>
        public static GameObject MakePrefab(GameObject prefab)
        {
            prefab.prefab = true;
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) MakePrefab(child.gameObject);
            return prefab;
        }

        /// <summary>Loads a level at once, as the engine does when it starts with that level.</summary>
        public static void Load(int level)
        {
            Application.LoadLevel(level);
            LoadPendingLevel();
        }

        public static void Steps(int count)
        {
            for (int i = 0; i < count; i++) Step();
        }

        public static void Step()
        {
            Input.BeginStep();
            var behaviours = Live();
            foreach (var b in behaviours.Where(b => !b.awoken)) Awake(b);
            foreach (var b in behaviours.Where(b => !b.started && b))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate runs exactly once per step here. Unity runs it zero or more times per
            // rendered frame to keep its fixed rate.
            Each("FixedUpdate");
            Triggers();
            Each("Update");
            foreach (var c in coroutines.ToList().Where(c => c.Due)) Run(c.Resume);
            coroutines.RemoveAll(c => c.Over);
            Drawn.Clear();
            // Each script's OnGUI runs once per step here. Unity calls OnGUI several times a
            // frame, at least for layout and for repaint, so state a script changes inside OnGUI
            // moves faster in Unity.
            foreach (var b in Live().Where(b => b.started && b))
            {
                GUI.color = Color.white;
                GUI.current = b;
                Send(b, "OnGUI");
            }
            GUI.current = null;
            DestroyQueued();
            LoadPendingLevel();
            Input.EndStep();
            Frame++;
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message)
        {
            foreach (var b in Live().Where(b => b.started && b)) Send(b, message);
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null && method.GetParameters().Length == args.Length) Run(() => method.Invoke(target, args));
        }

        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Errors.Add(cause);
                Console.Error.WriteLine("Script error in step " + Frame + ": " + cause);
            }
        }

        /// <summary>Colliders whose spheres overlap get OnTriggerEnter on the first step, OnTriggerStay after.</summary>
        static void Triggers()
        {
            // An object made during this step joins from the next, once its scripts have started.
            var colliders = objects.Where(o => !o.destroyed && o.components.OfType<MonoBehaviour>().All(b => b.started))
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
            // Every pair is tested as two spheres of their radius, with no Rigidbody or isTrigger
            // needed, and a pair that parts gets no OnTriggerExit. Unity tests the real shapes,
            // needs a Rigidbody and sends OnTriggerExit.
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.transform.root == b.transform.root) continue;
                    float reach = a.radius + b.radius;
                    if ((a.transform.position - b.transform.position).sqrMagnitude > reach * reach) continue;
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                    Notify(a, b, message);
                    Notify(b, a, message);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Notify(Collider self, Collider other, string message)
        {
            foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (b.started && b && other) Send(b, message, other);
        }

        static void DestroyQueued()
        {
            foreach (var o in destroyQueue.ToList())
            {
                if (o is GameObject go) Remove(go);
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject?.components.Remove(c);
                }
                else o.destroyed = true;
            }
            destroyQueue.Clear();
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        static void LoadPendingLevel()
        {
            if (levelToLoad < 0) return;
            int level = levelToLoad;
            levelToLoad = -1;
            foreach (var go in objects.Where(o => o.transform.root.gameObject == o && !o.keptOnLoad).ToList()) Remove(go);
            touching.Clear();
            Application.loadedLevel = level;
            if (levels.TryGetValue(level, out var build)) build();
        }

        internal static void RequestLevel(int level) => levelToLoad = level;

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            object Remap(object value) => value is Object o && map.TryGetValue(o, out var copy) ? copy : value;
            foreach (var pair in map.ToList())
                if (pair.Key is GameObject original)
                    foreach (var part in original.components.Skip(1))
                        map[part] = ((GameObject)pair.Value).Attach(part.Copy());
            // References into the copied tree now point at the copy.
            foreach (var pair in map.ToList())
                if (pair.Key is Component component && !(component is Transform))
                {
                    var copy = (Component)pair.Value;
                    foreach (var field in copy.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        var value = field.GetValue(copy);
                        if (value is Object) field.SetValue(copy, Remap(value));
                        else if (value is Array array && !field.FieldType.GetElementType().IsValueType)
                            for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i)), i);
                    }
                }
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var b in map.Values.OfType<MonoBehaviour>().ToList()) Awake(b);
            return clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true) { tag = source.tag };
            copy.Attach(new Transform());
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (var child in source.transform.children.Where(c => !c.gameObject.destroyed))
                CloneTree(child.gameObject, map).transform.SetParentLocal(copy.transform);
            return copy;
        }
    }

    public static class Time
    {
        /// <summary>Seconds of game time at this step; each step is 0.02 s.</summary>
        public static float time => Engine.Frame * deltaTime;

        /// <summary>
        /// Fixed at 0.02 here. In Unity, deltaTime is the length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;

        /// <summary>
        /// This is game time here. Unity's realtimeSinceStartup is wall-clock time, not tied to
        /// steps.
        /// </summary>
        public static float realtimeSinceStartup => time;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values that the host may set. Unity's Screen.width and height are
        /// read-only and give the real window size.
        /// </summary>
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>The level loads at the end of the step.</summary>
        public static void LoadLevel(int index) => Engine.RequestLevel(index);
    }

    /// <summary>
    /// Only these keys, numbered in their own order, so the values differ from Unity's KeyCode,
    /// which holds many more keys, Joystick1Button0 among them.
    /// </summary>
    public enum KeyCode
    {
        A, D, S, W,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Return, Escape, Mouse0, Mouse1,
        Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5,
        Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9, Joystick1Button10,
        Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14, Joystick1Button15,
        Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
    }

    /// <summary>The input the host holds down; a key goes down on the first step it is held.</summary>
    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> heldBefore = new HashSet<string>();
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>The key's name as the scripts spell it: "a", "1", "return", "joystick1button9".</summary>
        public static string Name(KeyCode key)
        {
            if (names.TryGetValue(key, out var name)) return name;
            var text = key.ToString();
            return names[key] = text.StartsWith("Alpha") ? text.Substring(5) : text.ToLowerInvariant();
        }

        static readonly Dictionary<KeyCode, string> names = new Dictionary<KeyCode, string>();

        public static void SetKey(string name, bool pressed)
        {
            if (pressed) held.Add(name.ToLowerInvariant());
            else held.Remove(name.ToLowerInvariant());
        }

        public static void SetKey(KeyCode key, bool pressed) => SetKey(Name(key), pressed);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>Lets go of every key and axis.</summary>
        public static void Release()
        {
            held.Clear();
            axes.Clear();
        }

        internal static void Reset()
        {
            Release();
            heldBefore.Clear();
            down.Clear();
            mousePosition = Vector3.zero;
        }

        internal static void BeginStep()
        {
            down.Clear();
            down.UnionWith(held.Except(heldBefore));
        }

        internal static void EndStep()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(held);
        }

        /// <summary>
        /// An axis that is not set gives 0 here. Unity throws an ArgumentException for an axis
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        public static bool GetKey(KeyCode key) => GetKey(Name(key));

        /// <summary>
        /// An unknown key name gives false here. Unity throws an ArgumentException for it.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());

        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));

        public static bool GetKeyDown(string name) => down.Contains(name.ToLowerInvariant());
    }

    /// <summary>Records what the scripts draw in OnGUI, for the host to read in Engine.Drawn.</summary>
    public static class GUI
    {
        internal static MonoBehaviour current;

        public static Color color { get; set; } = Color.white;

        /// <summary>
        /// Only stored. Drawings are recorded in OnGUI call order whatever the depth, while Unity
        /// draws a lower depth on top.
        /// </summary>
        public static int depth { get; set; }

        public static GUISkin skin { get; set; }

        static void Record(Rect position, Texture image, string text) =>
            Engine.Drawn.Add(new Engine.Drawing { rect = position, texture = image, text = text, color = color, by = current });

        public static void DrawTexture(Rect position, Texture image) => Record(position, image, null);

        public static void Label(Rect position, string text) => Record(position, null, text);

        public static void Label(Rect position, Texture image) => Record(position, image, null);

        public static void Label(Rect position, string text, GUIStyle style) => Record(position, null, text);
    }
}
