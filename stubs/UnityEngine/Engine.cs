// A stand-in for the Unity engine, not Unity itself: its own part that scripts rely on, the scene
// and the frame, which the host (example/) drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The current scene: every GameObject made with new, until the next level loads.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>
        /// The host's loader for each level name: it builds the scene's objects and sets their fields.
        /// </summary>
        public static readonly Dictionary<string, Action> Loaders = new Dictionary<string, Action>();
        public static string Level { get; private set; }
        public static bool quit;
        internal static string pending;

        static float time;
        static List<Tuple<MonoBehaviour, string, float[]>> repeats = new List<Tuple<MonoBehaviour, string, float[]>>();
        static Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();

        /// <summary>
        /// An object out of the scene, not found or updated until it is instantiated.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            Objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// Drops the current scene, builds the named one and wakes all its behaviours.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject g in Objects) g.destroyed = true;
            Objects.Clear();
            repeats.Clear();
            Level = name;
            Loaders[name]();
            foreach (MonoBehaviour b in Behaviours()) Send(b, "Awake");
        }

        /// <summary>
        /// One frame: the click, Start where due, Update, repeated invokes, gravity, then a
        /// requested level.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            RaycastHit hit;
            if (Input.buttonDown == 0 && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity))
            {
                foreach (MonoBehaviour b in hit.transform.GetComponents<MonoBehaviour>()) Send(b, "OnMouseDown");
            }
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                if (!Alive(b)) continue;
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started))
            {
                if (Alive(b)) Send(b, "Update");
            }
            foreach (var repeat in repeats.ToList())
            {
                for (float[] next = repeat.Item3; Alive(repeat.Item1) && next[0] <= time; next[0] += next[1]) Send(repeat.Item1, repeat.Item2);
            }
            foreach (Rigidbody body in Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                body.velocity += new Vector3(0, -9.81f, 0) * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }
            Input.buttonDown = Input.buttonUp = -1;
            Input.keyDown = null;
            if (pending == null) return;
            string level = pending;
            pending = null;
            Load(level);
        }

        internal static void Repeat(MonoBehaviour behaviour, string methodName, float delay, float rate)
        {
            repeats.Add(Tuple.Create(behaviour, methodName, new[] { time + delay, rate }));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Alive(MonoBehaviour b)
        {
            return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls a message method as Unity finds it: the most derived one, private or inherited.
        /// An exception is written out and the frame goes on.
        /// </summary>
        internal static void Send(MonoBehaviour behaviour, string name)
        {
            Tuple<Type, string> key = Tuple.Create(behaviour.GetType(), name);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
