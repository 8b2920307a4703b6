// Stand-in for the Unity engine's value types, assets, renderers and services that the scripts
// use; each does its work for real on this machine (sounds and the opened page are printed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        /// <summary>The unsigned angle in degrees between two directions.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            double d = Math.Sqrt((from.x * from.x + from.y * from.y + from.z * from.z) * (to.x * to.x + to.y * to.y + to.z * to.z));
            if (d < 1e-15) return 0;
            double cos = Math.Clamp((from.x * to.x + from.y * to.y + from.z * to.z) / d, -1, 1);
            return (float)(Math.Acos(cos) * 180 / Math.PI);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color cyan { get { return new Color(0, 1, 1, 1); } }
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && c == this; }
        public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>min included, max excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
        public static void Quit() { Engine.quit = true; }
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Time
    {
        /// <summary>Seconds from the last frame to this one: the engine runs 50 frames a second.</summary>
        public static float deltaTime = 0.02f;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetKey(string name) { return Engine.key == name; }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        /// <summary>The screen is the world: a screen point is the same world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    /// <summary>Kept in memory; in the file that Use names when one is set, rewritten on each change.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        public static void Use(string file)
        {
            path = file;
            values.Clear();
            if (File.Exists(file))
                foreach (string[] kv in File.ReadAllLines(file).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
                    values[kv[0]] = int.Parse(kv[1]);
        }

        internal static void Clear() { values.Clear(); path = null; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (path != null) File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    /// <summary>A real GET, finished when constructed; error is null on success.</summary>
    public class WWW
    {
        public string error;

        public WWW(string url)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                    client.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception e) { error = e.Message; }
        }
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;
        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class LineRenderer : Component
    {
        Material own;
        internal Vector3[] positions = new Vector3[2];
        /// <summary>Each renderer keeps its own copy of the material it is given.</summary>
        public Material material
        {
            get { return own; }
            set { own = value == null ? null : new Material { name = value.name, color = value.color }; }
        }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
    }

    /// <summary>A round trigger area around the object's position.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }
}
