// Stand-in for the game engine's objects (the engine is a host program and is not rebuilt):
// game objects with their components, the transform hierarchy, and the engine's own components
// as plain holders of their state. Only the members the scripts in src/ use, and the host's few.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object exists) => !IsNull(exists);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;

        /// <summary>Copies the original's whole object tree into the running scene; references inside it point at the copy.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original is Component c ? c.gameObject : (GameObject)original;
            var clone = Engine.Clone(source, position, rotation);
            return original is Component part ? clone.components[source.components.IndexOf(part)] : clone;
        }

        /// <summary>Removed at the end of the step.</summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public Renderer renderer => owner.renderer;

        public GUIText guiText => owner.GetComponent<GUIText>();

        public string tag
        {
            get => owner.tag;
            set => owner.tag = value;
        }

        public override string name
        {
            get => owner.name;
            set => owner.name = value;
        }

        public Component GetComponent(Type type) => owner.GetComponent(type);

        public Component GetComponent(string type) => owner.GetComponent(type);

        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

        /// <summary>This object's and its descendants' components of the type.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            void Gather(Transform t)
            {
                found.AddRange(t.gameObject.components.Where(type.IsInstanceOfType));
                foreach (var child in t.children) Gather(child);
            }
            Gather(transform);
            return found.ToArray();
        }

        /// <summary>Calls the method of that name on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in owner.components.OfType<MonoBehaviour>().ToList())
                UnityScript.Lang.UnityRuntimeServices.Invoke(behaviour, methodName, new[] { value }, typeof(MonoBehaviour));
        }

        /// <summary>Makes a copy of this component's state for a cloned object.</summary>
        internal virtual Component Copy()
        {
            var copy = (Component)Activator.CreateInstance(GetType(), true);
            foreach (var field in GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                // Like the engine's serialisation: public fields of the types it keeps are copied.
                if (field.FieldType == typeof(object) || field.FieldType == typeof(UnityScript.Lang.Array)) continue;
                var value = field.GetValue(this);
                field.SetValue(copy, value is System.Array array ? array.Clone() : value);
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Writes straight to standard output, while Unity's print goes through Debug.Log into the
        /// engine's log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);

        public Coroutine StartCoroutine(string methodName, object value) =>
            StartCoroutine_Auto((IEnumerator)UnityScript.Lang.UnityRuntimeServices.Invoke(this, methodName, new[] { value }, typeof(MonoBehaviour)));

        /// <summary>Runs the routine to its first yield now, and on from there in the later steps.</summary>
        public Coroutine StartCoroutine_Auto(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            coroutine.Resume();
            if (!coroutine.done) Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad, prefab;
        string objectTag = "Untagged";

        /// <summary>A new object in the running scene, with its transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            if (inScene) Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public Transform transform => (Transform)components[0];

        public Renderer renderer => GetComponent<Renderer>();

        public Collider collider => GetComponent<Collider>();

        public string tag
        {
            get => objectTag;
            // Any string is taken as a tag in this stub, while Unity throws when the tag is not
            // defined in its tag manager.
            set => objectTag = value;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) =>
            components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        /// <summary>The first component whose class, or a base class of it, has that name; null if none has.</summary>
        public Component GetComponent(string type) =>
            components.FirstOrDefault(c => !c.destroyed && Named(c.GetType(), type));

        static bool Named(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
                if (t.Name == name) return true;
            return false;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>The first live object of the running scene with that name.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name);

        /// <summary>
        /// A tag that matches no object gives an empty array here, as in Unity, but an undefined
        /// tag also gives an empty array in this stub, unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => !o.destroyed && o.tag == tag).ToArray();
    }

    public sealed class Transform : Component
    {
        Vector3 position0;
        Quaternion rotation0 = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get => position0;
            set => position0 = value;
        }

        internal Quaternion localRotation
        {
            get => rotation0;
            set => rotation0 = value.Normalized();
        }

        public Vector3 position
        {
            get => parentTransform == null ? position0 : parentTransform.TransformPoint(position0);
            set => position0 = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? rotation0 : parentTransform.rotation * rotation0;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => rotation0.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var worldPosition = position;
                var worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
                if (value != null && value.gameObject.prefab) Engine.MakePrefab(gameObject);
            }
        }

        /// <summary>Sets the parent keeping the local position and rotation.</summary>
        internal void SetParentLocal(Transform value)
        {
            parentTransform = value;
            value.children.Add(this);
        }

        internal Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.Self ? rotation * translation : translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);

        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(xAngle, yAngle, zAngle, Space.Self);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            var turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            if (relativeTo == Space.Self) localRotation = rotation0 * turn;
            else rotation = turn * rotation;
        }

        /// <summary>No target, no turn, as in the engine.</summary>
        public void LookAt(Transform target)
        {
            if (target) LookAt(target.position);
        }

        /// <summary>Turns the forward (z) axis toward the point, keeping up as near the world's up as it can.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            if (direction.sqrMagnitude > 0) rotation = Quaternion.LookRotation(direction, new Vector3(0, 1, 0));
        }

        /// <summary>
        /// Transforms here carry no scale, so a point is only rotated and moved, whereas Unity's
        /// TransformPoint also applies the transform's scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;

        /// <summary>A child by name, or a path of names separated by '/'.</summary>
        public Transform Find(string name)
        {
            var current = this;
            foreach (var part in name.Split('/'))
            {
                current = current.children.FirstOrDefault(c => !c.gameObject.destroyed && c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }
    }

    /// <summary>A trigger volume: a sphere of radius around the object's position.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// Unity's Collider class itself has no radius; only subclasses such as SphereCollider and
        /// CapsuleCollider have one.
        /// </summary>
        public float radius = 1;
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { color = material.color, mainTexture = material.mainTexture };
            foreach (var entry in material.colors) copy.material.colors[entry.Key] = entry.Value;
            return copy;
        }
    }

    public class TrailRenderer : Renderer
    {
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color color { get; set; } = Color.white;

        public Texture mainTexture { get; set; }

        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;

        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : new Color(0, 0, 0, 0);
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        /// <summary>
        /// Play only sets the flag, which stays true until Pause or Stop, while in Unity isPlaying
        /// turns false again when the clip ends, and stays false if there is no clip.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public float minEmission;
        public float maxEmission;
    }

    public class EllipsoidParticleEmitter : ParticleEmitter
    {
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>A blank picture of the given size.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>A film that plays until it is stopped.</summary>
    public class MovieTexture : Texture
    {
        public MovieTexture(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class GUISkin : Object
    {
    }

    public class GUIStyle
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Due => !Over && Time.time >= resumeAt - 1e-6;

        /// <summary>Finished, or its script is gone.</summary>
        internal bool Over => done || !owner;

        internal void Resume()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            resumeAt = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0.0001);
        }
    }
}
