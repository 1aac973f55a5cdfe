// Stand-in for the Unity engine (not the engine itself): objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
    public class Object
    {
        static int ids;
        [NonSerialized] internal readonly int id = ++ids;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        public static void Destroy(Object obj) { if (obj is not null) Engine.destroying.Add(obj); }
        /// <summary>
        /// Casts the original to GameObject, so passing a component throws here, whereas Unity
        /// clones the component's whole object and returns the matching component of the copy.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone((GameObject)(Object)original);
        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).keep = true;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true, keep;
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
            Engine.objects.Add(this);
        }
        public GameObject() : this("New Game Object") { }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        /// <summary>Takes this object and its children out of the scene: a prefab to copy with Instantiate.</summary>
        public GameObject AsPrefab()
        {
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.AsPrefab();
            return this;
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            return c;
        }
        public void SendMessage(string methodName, object value = null)
        {
            if (activeInHierarchy) Engine.Send(this, methodName, value);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal Q localRotation = Q.Identity;

        public Vector3 position
        {
            // Adds only the parent's world position, whereas Unity also applies the parent's
            // rotation and scale when turning a local position into a world one.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
        /// <summary>
        /// Private in this stub, whereas Unity exposes rotation publicly.
        /// </summary>
        Q rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Q.Inverse(parentTransform.rotation) * value;
        }
        public Vector3 forward
        {
            get { V f = V.Transform(V.UnitZ, rotation); return new Vector3(f.X, f.Y, f.Z); }
            set
            {
                if (value.magnitude < 1e-5f) return;
                Vector3 d = value.normalized;
                V axis = V.Cross(V.UnitZ, new V(d.x, d.y, d.z));
                // Turns +Z onto the direction by the shortest arc, whereas Unity's forward setter
                // builds a look rotation that keeps world up, so the roll can differ from Unity's.
                rotation = d.z < -0.9999f ? Q.CreateFromAxisAngle(V.UnitY, MathF.PI) : Q.Normalize(new Q(axis, 1 + d.z));
            }
        }
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            const float rad = MathF.PI / 180;
            Q turn = Q.CreateFromYawPitchRoll(eulers.y * rad, eulers.x * rad, eulers.z * rad);
            if (relativeTo == Space.Self) localRotation *= turn;
            else rotation = turn * rotation;
        }
        public void Translate(Vector3 translation)
        {
            V t = V.Transform(new V(translation.x, translation.y, translation.z), rotation);
            position = position + new Vector3(t.X, t.Y, t.Z);
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = world;
        }
        internal void Detach() { parentTransform?.children.Remove(this); parentTransform = null; }
        internal void Attach(Transform p) { parentTransform = p; p.children.Add(this); }

        /// <summary>
        /// Matches direct children by exact name only, whereas Unity's Transform.Find also accepts
        /// slash-separated paths into deeper children.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Rect rect;
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) rect.width = size; else rect.height = size;
        }
    }
}
