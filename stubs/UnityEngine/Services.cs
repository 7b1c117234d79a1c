// Stand-in for Unity's engine services: Time, Random, PlayerPrefs (kept in a file), Application,
// Input, Screen and the phone's Handheld. Settings: STANDIN_DATA_DIR (where the data is kept),
// STANDIN_SEED (the random seed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime => Host.FrameStep * timeScale;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        internal static void Reseed()
        {
            string seed = Environment.GetEnvironmentVariable("STANDIN_SEED");
            rng = int.TryParse(seed, out int s) ? new System.Random(s) : new System.Random();
        }

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    /// <summary>Saved ints and strings, kept in a file in Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Reload()
        {
            store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
        }

        static Store S { get { if (store == null) Reload(); return store; } }
        static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(S));

        public static int GetInt(string key, int defaultValue = 0) => S.Ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) { S.Ints[key] = value; Save(); }
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => S.Strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) { S.Strings[key] = value; Save(); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string identifier => "com.example.cardtable";

        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("STANDIN_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cardtable-data");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void OpenURL(string url) => Debug.Log("open URL: " + url);
        public static void Quit() { Debug.Log("quit"); Host.QuitRequested = true; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Escape is the phone's back key: down in the frame after the host pressed it.</summary>
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && Host.backThisFrame;

        /// <summary>True in the frame of the host's tap.</summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.tappedThisFrame != null;

        public static Vector3 mousePosition => Vector3.zero;
    }

    /// <summary>No renderer: the point under the finger is the point the host tapped.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    /// <summary>No physics: a point query finds the tapped object's collider while it is enabled.</summary>
    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            GameObject g = Host.tappedThisFrame;
            if (g == null || !g.activeInHierarchy) return null;
            foreach (Component c in g.components)
                if (c is Collider2D col && col.enabled) return col;
            return null;
        }
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
        public static float dpi => 420f;
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("vibrate");
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
