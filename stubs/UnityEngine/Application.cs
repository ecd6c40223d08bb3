// Stand-in for Unity's static services: Application, Time, Input, Debug, PlayerPrefs, Resources, SystemInfo, Screen, Random, Mathf.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform the player runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int targetFrameRate { get; set; } = -1;

        public static void LoadLevel(string name) { Scene.pendingLevel = name; }
        /// <summary>
        /// Unity loads in the background and returns an AsyncOperation; this returns nothing and
        /// sets the same pending level as LoadLevel.
        /// </summary>
        public static void LoadLevelAsync(string name) { Scene.pendingLevel = name; }
        public static void Quit() { Scene.quitPending = true; }
        public static void CancelQuit() { Scene.quitCancelled = true; }
        /// <summary>
        /// Only logs, unlike Unity, which opens the URL.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
        /// <summary>
        /// Only logs the name and ignores the arguments, unlike Unity, which calls the function in
        /// the hosting page.
        /// </summary>
        public static void ExternalCall(string functionName, params object[] args) { Debug.Log("Application.ExternalCall " + functionName); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27, KeypadEnter = 271 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Scene.keysDown.Contains(key); }
    }

    public static class Debug
    {
        static readonly object gate = new object();
        /// <summary>
        /// Writes to standard error, not to Unity's player log or console.
        /// </summary>
        public static void Log(object message) { lock (gate) Console.Error.WriteLine(message); }
        public static void LogError(object message) { lock (gate) Console.Error.WriteLine("ERROR: " + message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                string path = Engine.PlayerPrefsPath;
                if (path != null && File.Exists(path))
                    values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? values;
            }
            return values;
        }

        public static string GetString(string key) { return Values().TryGetValue(key, out string v) ? v : ""; }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            // Writes the whole file on every SetString, where Unity keeps changes until
            // PlayerPrefs.Save or quit.
            if (Engine.PlayerPrefsPath != null) File.WriteAllText(Engine.PlayerPrefsPath, JsonSerializer.Serialize(values));
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Scene.LoadAsset(path); }
        public static T Load<T>(string path) where T : Object
        {
            GameObject go = Scene.LoadAsset(path);
            return go as T ?? go.GetComponent(typeof(T)) as T;
        }
    }

    public static class SystemInfo
    {
        static string id;
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id == null)
                {
                    string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                    id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
                }
                return id;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280x720 in this stub, unlike Unity, which gives the real screen size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int seed { set { rng = new System.Random(value); } }
        public static float value { get { return (float)rng.NextDouble(); } }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }
}
