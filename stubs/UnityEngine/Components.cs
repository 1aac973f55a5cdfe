// Stand-in for the Unity engine (not the engine itself): the components the scripts use, with only
// the state they read and write; physics is circles, animation is timed events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed at 1600 by 900 and writable here; Unity's pixelWidth and pixelHeight are read-only
        /// and follow the screen.
        /// </summary>
        public int pixelWidth = 1600, pixelHeight = 900;
        /// <summary>
        /// Picks the first enabled camera on an active object with no tag check, while Unity's
        /// Camera.main takes only a camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.objects.Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * k, c.y + (p.y - pixelHeight / 2f) * k, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float k = 2 * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / k + pixelWidth / 2f, (w.y - c.y) / k + pixelHeight / 2f, w.z - c.z);
        }
    }

    public class Light : Behaviour { public float intensity = 1; }

    public class AudioSource : Behaviour { public float pitch = 1; }

    public class AudioListener : Behaviour { public static float volume = 1; }

    /// <summary>A circle collider; each frame the engine sends the contacts of overlapping circles.</summary>
    public class CircleCollider2D : Behaviour { public float radius = 0.5f; }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public static class Physics2D
    {
        internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }
        internal static bool Ignores(int layer1, int layer2) => ignored.Contains((layer1, layer2));
    }

    public class Rigidbody2D : Behaviour
    {
        public Vector2 velocity;
        public float mass = 1, gravityScale = 1;
        [NonSerialized] internal Vector2 force;
        public void AddForce(Vector2 f) => force = force + f;
    }

    /// <summary>Holds the bools; while a bool is true, its clip's event method is sent once per period.</summary>
    public class Animator : Behaviour
    {
        struct ClipEvent { public string whileBool, method; public float period, elapsed; }
        public float speed = 1;
        List<string> on = new List<string>();
        List<ClipEvent> events = new List<ClipEvent>();

        public bool GetBool(string name) => on.Contains(name);
        public void SetBool(string name, bool value)
        {
            on.Remove(name);
            if (value) on.Add(name);
        }
        /// <summary>For the start: the clip played while whileBool is true sends method every period seconds.</summary>
        public void AddEvent(string whileBool, string method, float period) =>
            events.Add(new ClipEvent { whileBool = whileBool, method = method, period = period });

        internal void Tick(float deltaTime)
        {
            for (int i = 0; i < events.Count; i++)
            {
                ClipEvent e = events[i];
                e.elapsed = GetBool(e.whileBool) ? e.elapsed + deltaTime * speed : 0;
                bool due = e.elapsed >= e.period;
                if (due) e.elapsed -= e.period;
                events[i] = e;
                if (due) gameObject.SendMessage(e.method);
            }
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        /// <summary>
        /// Only records the target and returns true; this stub never moves the agent, unlike Unity,
        /// which paths it there.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction call in calls.ToList()) call(); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour { public Color color = Color.white; }

    public class Text : Graphic { public string text = ""; }

    public class Image : Graphic
    {
        public enum Type { Simple, Filled }
        public Type type;
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        public float minValue = 0, maxValue = 1;
        float current;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour { public bool isOn; }

    public class InputField : Behaviour { public string text = ""; }
}
