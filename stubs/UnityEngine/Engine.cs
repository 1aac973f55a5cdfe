// Stand-in for the Unity engine (not the engine itself): the frame loop, messages, copies, scenes,
// time, randomness and input. The start (example/) drives it through Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        static HashSet<(CircleCollider2D, CircleCollider2D)> contacts = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<string> logged = new HashSet<string>();
        internal static string loading;
        static GameObject hovered;
        static int frame;

        /// <summary>The object under the mouse pointer, set by the start; it gets the OnMouse messages.</summary>
        public static GameObject hover;

        /// <summary>Empties the scene and sets time, input and randomness back to their start.</summary>
        public static void Reset()
        {
            objects.Clear(); destroying.Clear(); invokes.Clear(); routines.Clear(); contacts.Clear();
            loading = null; hover = hovered = null;
            Time.time = Time.deltaTime = 0; Time.timeScale = 1;
            Input.Clear(); Physics2D.ignored.Clear(); Random.InitState(Environment.TickCount);
        }

        /// <summary>Runs one frame of the given real seconds.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            DestroyPending(); // what the start's clicks destroyed between frames goes before a scene load
            if (loading != null) LoadPending();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started) { b.started = true; Call(b, "Start", null); }
            if (hover != hovered)
            {
                if (hovered != null) hovered.SendMessage("OnMouseExit");
                if (hover != null) hover.SendMessage("OnMouseEnter");
                hovered = hover;
            }
            if (hover != null)
            {
                hover.SendMessage("OnMouseOver");
                // Only OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseDown are sent here; Unity
                // also sends OnMouseUp, OnMouseDrag and OnMouseUpAsButton.
                if (Input.GetMouseButtonDown(0)) hover.SendMessage("OnMouseDown");
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed && i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method, null);
            }
            RunRoutines();
            Physics();
            foreach (Animator a in Active<Animator>()) a.Tick(Time.deltaTime);
            DestroyPending();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>().Where(b => b.enabled).ToList();
        static List<T> Active<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static void LoadPending()
        {
            string scene = loading;
            loading = null;
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.transform.parent == null && !g.keep) Kill(g);
            objects.RemoveAll(g => g.destroyed);
            SceneManagement.SceneManager.scenes[scene]();
        }

        static void DestroyPending()
        {
            foreach (Object o in destroying.ToList())
            {
                if (o is GameObject g) { g.transform.Detach(); Kill(g); }
                else if (o is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroying.Clear();
            objects.RemoveAll(g => g.destroyed);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }

        internal static void Send(GameObject g, string method, object value)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, method, value);
        }

        static void Call(MonoBehaviour b, string method, object value)
        {
            int count = value == null ? 0 : 1;
            if (!methods.TryGetValue((b.GetType(), method, count), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
                methods[(b.GetType(), method, count)] = m;
            }
            if (m == null) return;
            try
            {
                if (m.Invoke(b, count == 0 ? null : new[] { value }) is IEnumerator routine) Resume(b, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            routines.RemoveAll(r => r.routine == routine);
            if (routine.MoveNext()) routines.Add((owner, routine, frame));
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                // Each routine resumes on the next frame whatever it yielded; only
                // WaitForFixedUpdate is held back, and only while timeScale is 0. In Unity a
                // yielded nested routine holds its caller until it ends.
                if (r.frame == frame || (r.routine.Current is WaitForFixedUpdate && Time.timeScale == 0)) continue;
                try { Resume(r.owner, r.routine); }
                catch (Exception e) { routines.RemoveAll(x => x.routine == r.routine); Debug.LogException(e); }
            }
        }

        static void Physics()
        {
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                body.velocity = body.velocity + body.force * (Time.deltaTime / body.mass) + new Vector2(0, -9.81f * body.gravityScale * Time.deltaTime);
                body.force = new Vector2(0, 0);
                body.transform.position = body.transform.position + (Vector3)body.velocity * Time.deltaTime;
            }
            List<CircleCollider2D> colliders = Active<CircleCollider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    float dx = pa.x - pb.x, dy = pa.y - pb.y, r = a.radius + b.radius;
                    // Any two overlapping enabled circles get OnCollision messages, with no
                    // Rigidbody2D needed and no push apart; Unity needs a Rigidbody2D on one side,
                    // sends OnTrigger messages for triggers and separates solid colliders.
                    if (dx * dx + dy * dy > r * r || Physics2D.Ignores(a.gameObject.layer, b.gameObject.layer)
                        || Within(a.transform, b.transform) || Within(b.transform, a.transform)) continue;
                    now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var (a, b) in now) Contact(a, b, contacts.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D");
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList()) Contact(a, b, "OnCollisionExit2D");
            contacts = now;
        }

        static bool Within(Transform child, Transform ancestor)
        {
            for (Transform t = child.parent; t != null; t = t.parent) if (t == ancestor) return true;
            return false;
        }

        static void Contact(CircleCollider2D a, CircleCollider2D b, string message)
        {
            if (!a.destroyed && !b.destroyed)
            {
                a.gameObject.SendMessage(message, new Collision2D(b.gameObject));
                b.gameObject.SendMessage(message, new Collision2D(a.gameObject));
            }
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            foreach (var pair in map)
                if (pair.Key is Component from)
                    for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if ((f.Attributes & FieldAttributes.NotSerialized) == 0) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.components.Select(c => c.GetType()).ToArray());
            copy.active = original.active;
            copy.layer = original.layer;
            map[original] = copy;
            for (int i = 0; i < original.components.Count; i++) map[original.components[i]] = copy.components[i];
            if (parent != null) copy.transform.Attach(parent);
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out Object c) ? c : o;
                case Delegate d when d.Target is Object t && map.ContainsKey(t):
                    return Delegate.CreateDelegate(d.GetType(), map[t], d.Method);
                case UnityEvent e:
                    var copy = new UnityEvent();
                    // Listeners added with AddListener are copied and retargeted to the copy;
                    // Unity copies only persistent listeners.
                    foreach (UnityAction a in e.calls) copy.AddListener((UnityAction)Remap(a, map));
                    return copy;
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(Remap(array.GetValue(i), map), i);
                    return newArray;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) newList.Add(Remap(item, map));
                    return newList;
                default: return value;
            }
        }

        internal static void Log(string message)
        {
            // Each distinct message is written once, to standard error; Unity's console logs every
            // call.
            if (logged.Add(message)) Console.Error.WriteLine(message);
        }
    }

    public class WaitForFixedUpdate { }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)(random.Next() / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly bool[] held = new bool[3], pressed = new bool[3];
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => pressed[button];
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        /// <summary>For the start: a key pressed for the next frame.</summary>
        public static void PressKey(KeyCode key) => down.Add(key);
        /// <summary>For the start: a mouse button pressed or released.</summary>
        public static void SetMouseButton(int button, bool isDown)
        {
            if (isDown && !held[button]) pressed[button] = true;
            held[button] = isDown;
        }
        /// <summary>For the start: an axis held at a value, such as "Mouse ScrollWheel".</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        internal static void EndFrame() { down.Clear(); Array.Clear(pressed); }
        internal static void Clear() { EndFrame(); Array.Clear(held); axes.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Debug
    {
        public static void LogError(object message) => Engine.Log("Error: " + message);
        public static void LogException(Exception e) => Engine.Log(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }

    public static class Application
    {
        public static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>For the start: the builder of a scene, run when the scene loads.</summary>
        public static void AddScene(string sceneName, Action build) => scenes[sceneName] = build;
        public static void LoadScene(string sceneName) => Engine.loading = sceneName;
    }
}
