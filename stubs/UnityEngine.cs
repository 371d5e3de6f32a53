// A plain stand-in for the Unity engine, not the engine: only the members the scripts in src/ call,
// plus EngineLoop, which runs them frame by frame as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(float d, Vector3 a) { return new Vector3(d * a.x, d * a.y, d * a.z); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    public struct Quaternion { }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Unity's Instantiate points references between the original's own components at the
            // copy's. Here every field is copied as it stands.
            foreach (Component c in original.components)
                if (!(c is Transform)) copy.components.Add(c.CloneTo(copy));
            return copy;
        }

        // Takes effect at once: what is destroyed is no longer run, found or overlapped.
        public static void Destroy(Object obj)
        {
            // Unity delays destruction to the end of the frame. This stub applies it at once.
            obj.destroyed = true;
            if (obj is GameObject go) EngineLoop.scene.Remove(go);
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }

        // A new object goes into the loaded scene; EngineLoop.Prefab keeps one out of it.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.scene.Add(this);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) { return EngineLoop.scene.FirstOrDefault(o => o.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal bool started;

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        // A copy with the same field values; references to other objects stay shared.
        internal Component CloneTo(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Console.WriteLine(message); }
    }

    // A box of the given size around its object's position; a trigger reports what overlaps it.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal bool Overlaps(Collider o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x
                && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
                && Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
        }
    }

    public static class Time
    {
        internal static long frameCount;
        /// <summary>
        /// Time advances by a fixed 1/30 s per Frame, whatever the real time. In Unity, Time.time
        /// follows each real frame's duration.
        /// </summary>
        public static float time { get { return (float)(frameCount / 30.0); } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    // Kept in memory for the run; a missing key reads 0.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static float GetFloat(string key) { return floats.TryGetValue(key, out float v) ? v : 0f; }
        public static void SetFloat(string key, float value) { floats[key] = value; }
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { floats.Clear(); ints.Clear(); }
    }

    public static class Application
    {
        /// <summary>
        /// This stub returns the executable's folder. Unity points dataPath at the game's data
        /// folder.
        /// </summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        // Carried out at the end of the frame, as in the engine.
        public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
    }

    /// <summary>
    /// The engine's part: the loaded scene, the scene builders registered by name, and the frame loop.
    /// </summary>
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 30f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static string pendingLevel;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // An object kept out of the loaded scene, to be copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            scene.Remove(go);
            return go;
        }

        // Drops every object of the loaded scene.
        public static void Clear()
        {
            foreach (GameObject go in scene) go.destroyed = true;
            scene.Clear();
            touching.Clear();
            pendingLevel = null;
        }

        public static void Frame()
        {
            List<MonoBehaviour> behaviours = Components<MonoBehaviour>();
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && b.enabled && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in behaviours)
                if (Live(b) && b.enabled && b.started) Send(b, "Update");

            foreach (UnityEngine.AI.NavMeshAgent agent in Components<UnityEngine.AI.NavMeshAgent>())
                if (agent.enabled) agent.Move(FrameTime);

            List<Collider> colliders = Components<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            // Messages go only to the trigger's object, and only for non-trigger colliders. Unity
            // also messages the other object and needs a Rigidbody on one side, which this stub
            // does not check.
            foreach (Collider t in colliders.Where(c => c.isTrigger))
                foreach (Collider o in colliders.Where(c => !c.isTrigger && c.gameObject != t.gameObject))
                {
                    if (!Live(t) || !Live(o)) continue;
                    if (t.Overlaps(o))
                    {
                        now.Add((t, o));
                        SendAll(t.gameObject, touching.Contains((t, o)) ? "OnTriggerStay" : "OnTriggerEnter", o);
                    }
                    else if (touching.Contains((t, o)))
                        SendAll(t.gameObject, "OnTriggerExit", o);
                }
            touching = now;

            Time.frameCount++;

            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                if (!scenes.TryGetValue(level, out Action build))
                    throw new InvalidOperationException("Scene '" + level + "' is not registered");
                Clear();
                build();
            }
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
        }

        static List<T> Components<T>() where T : Component
        {
            return scene.SelectMany(o => o.components.OfType<T>()).ToList();
        }

        static bool Live(Component c) { return !c.destroyed && !c.gameObject.destroyed; }

        static void SendAll(GameObject go, string message, Collider other)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (Live(b)) Send(b, message, other);
        }

        // Calls a message by name, as the engine does: the scripts declare most of them private.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }
}
