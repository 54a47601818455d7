// Stand-in for the game engine (not the engine itself): values, settings, saved preferences,
// resources, sound and the few components with no behaviour of their own. Sounds print what plays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        static Vector3 Mix(Vector3 a, Vector3 b, float k) => new Vector3(a.x + b.x * k, a.y + b.y * k, a.z + b.z * k);

        /// <summary>A critically damped spring toward target that gets there in about smoothTime.</summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Unlike Unity's SmoothDamp, there is no maxSpeed clamp and no check that keeps the
            // result from overshooting the target.
            float omega = 2f / Math.Max(0.0001f, smoothTime);
            float x = omega * Time.deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = Mix(current, target, -1);
            Vector3 temp = Mix(currentVelocity, change, omega);
            temp = new Vector3(temp.x * Time.deltaTime, temp.y * Time.deltaTime, temp.z * Time.deltaTime);
            Vector3 velocity = Mix(currentVelocity, temp, -omega);
            currentVelocity = new Vector3(velocity.x * decay, velocity.y * decay, velocity.z * decay);
            return Mix(target, Mix(change, temp, 1), decay);
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Never returns max, where Unity's float Range includes both ends.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mining-game");

        public static int targetFrameRate { get; set; } = -1;

        public static string identifier { get; set; } = "com.example.mining";

        /// <summary>A setting: the host and the tests point it at the save folder they want.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set => dataPath = value;
        }

        /// <summary>Stands in for the browser: prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);
    }

    /// <summary>Kept in a file under Application.persistentDataPath; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, double> Read() => System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, double>>(System.IO.File.ReadAllText(File))
            : new Dictionary<string, double>();

        static void Write(string key, double value)
        {
            Dictionary<string, double> all = Read();
            all[key] = value;
            // Writes the whole file on every set, where Unity keeps changes in memory until Save
            // or quit.
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(all));
        }

        static double Get(string key) => Read().TryGetValue(key, out double v) ? v : 0;

        /// <summary>
        /// A key set by SetFloat reads here as the truncated value, where Unity keeps the types
        /// apart and GetInt gives the default.
        /// </summary>
        public static int GetInt(string key) => (int)Get(key);

        public static void SetInt(string key, int value) => Write(key, value);

        public static float GetFloat(string key) => (float)Get(key);

        public static void SetFloat(string key, float value) => Write(key, value);
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>One asset per file in Resources/path beside the program, named by its file name, in name order.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => new T { name = n }).ToArray();
        }

        /// <summary>
        /// Does nothing, while Unity unloads assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Stands in for the speaker: prints what plays.</summary>
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;

        public AudioClip clip { get; set; }

        public void Play() => Console.WriteLine($"[music] {clip?.name} at volume {volume.ToString(CultureInfo.InvariantCulture)}");

        public void PlayOneShot(AudioClip sound) => Console.WriteLine("[sound] " + sound?.name);
    }

    /// <summary>Keeps what it is given; there is no physics.</summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1;
        internal Vector2 force;
        internal float torque;

        public void AddForce(Vector2 f) => force = new Vector2(force.x + f.x, force.y + f.y);

        public void AddTorque(float t) => torque += t;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first camera on an active object, with no tag check; Unity's main is the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
    }

    public enum RenderMode
    {
        ScreenSpaceOverlay,
        ScreenSpaceCamera,
        WorldSpace
    }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }

        public Camera worldCamera { get; set; }
    }
}
