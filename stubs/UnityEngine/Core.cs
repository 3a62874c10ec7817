// Stand-in for the Unity engine's core types: vectors, time, saved preferences, the application,
// audio, input and logging. Preferences are kept in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var way = target - current;
            return way.magnitude <= maxDistanceDelta ? target : current + way / way.magnitude * maxDistanceDelta;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// Every frame is one fixed step, so Update and FixedUpdate see the same scaled step.
        /// While timeScale is 0 no fixed step runs.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;

        /// <summary>
        /// Always the fixed step, unlike Unity, where it is the real time the last frame took.
        /// </summary>
        public static float unscaledDeltaTime => fixedDeltaTime;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var value) && value is string s ? s : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static event Action quitting;

        public static int loadedLevel => Engine.loadedLevel;

        /// <summary>
        /// Always reachable in this stub, unlike Unity, which reports the device's network state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// The scene is loaded at the start of the next frame.
        /// </summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        /// <summary>
        /// Only raises quitting; the process goes on until Program.Main sees the flag, while a
        /// Unity player exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// True only for the key Engine.Press set, during the one frame before Frame clears it;
        /// Unity reads the device.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
    }
}
