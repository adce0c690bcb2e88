// A stand-in for the Unity engine, not Unity itself: physics is a ray against boxes, input is what
// the host sets for a frame, and logs go to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// Hits the nearest active object with an enabled Renderer whose box, its position plus or
        /// minus half its localScale, the ray passes through within the distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject g in Engine.Objects)
            {
                Renderer renderer = g.renderer;
                if (!g.activeInHierarchy || renderer == null || !renderer.enabled) continue;
                float distance = Enter(ray, g.transform.position, g.transform.localScale);
                if (distance < 0 || distance > nearest) continue;
                nearest = distance;
                hitInfo.transform = g.transform;
            }
            return hitInfo.transform != null;
        }

        static float Enter(Ray ray, Vector3 center, Vector3 size)
        {
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] low = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] high = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < low[i] || origin[i] > high[i]) return -1;
                    continue;
                }
                float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }

    /// <summary>
    /// The host sets the mouse position, and a button or key that goes down or up for one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int buttonDown = -1, buttonUp = -1;
        public static string keyDown;

        public static bool GetMouseButtonDown(int button) { return button == buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == buttonUp; }
        public static bool GetKeyDown(string name) { return string.Equals(name, keyDown, StringComparison.OrdinalIgnoreCase); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Application
    {
        /// <summary>
        /// The host's loader for that name runs after the frame.
        /// </summary>
        public static void LoadLevel(string name) { Engine.pending = name; }

        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, float> floats = new Dictionary<string, float>();

        public static void SetFloat(string key, float value) { floats[key] = value; }

        public static float GetFloat(string key) { float value; return floats.TryGetValue(key, out value) ? value : 0.0f; }
    }
}
