// Stand-in for the Unity engine (UnityEngine): the value types, time, input, physics components,
// saved prefs and other services that the game's scripts call, with no renderer behind them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 right => new Vector2(1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    // Simulated time: each frame is FrameSeconds of real time, scaled by timeScale.
    public static class Time
    {
        internal static double now, real;
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time => (float)now;
        public static float realtimeSinceStartup => (float)real;

        internal static void Reset() { now = real = 0; deltaTime = 0; timeScale = 1; }
        internal static void Advance(float realSeconds)
        {
            deltaTime = realSeconds * timeScale;
            now += deltaTime;
            real += realSeconds;
        }
    }

    public enum KeyCode { None, UpArrow, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Touch(TouchPhase phase, Vector2 position) { this.phase = phase; this.position = position; }
    }

    public static class Input
    {
        static KeyCode[] keys = new KeyCode[0];
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        internal static void Set(Touch[] frameTouches, params KeyCode[] frameKeys) { touches = frameTouches; keys = frameKeys; }
    }

    // String prefs kept in a plain file, one "key<TAB>value" line each.
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values;

        internal static void Open(string file) { path = file; values = null; }

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object =>
            Engine.resources.Where(r => r.path == path).Select(r => r.prefab).OfType<T>()
                .OrderBy(p => p.name, StringComparer.Ordinal).ToArray();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // A box centred on its object.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    // Keeps the bools and triggers set on it; nothing is animated.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly HashSet<string> triggers = new HashSet<string>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetTrigger(string name) => triggers.Add(name);
    }

    // A blank placeholder sprite of a set size.
    public class SpriteRenderer : Component
    {
        public Vector2 size = Vector2.one;
        public Bounds bounds => new Bounds { size = size };
    }

    public class Canvas : Behaviour { }
}
