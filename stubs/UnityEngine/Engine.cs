// Stand-in for the Unity player's host side: what the Player program and tests use to drive the engine stand-in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds a level's objects; called with the level name when Application.LoadLevel takes effect.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Prefab table: the scripts the Resources.Load placeholder for a path carries (null: blank).</summary>
        public static Func<string, Type[]> PrefabScripts;

        /// <summary>File that keeps PlayerPrefs (null: memory only).</summary>
        public static string PlayerPrefsPath;

        /// <summary>Billing stand-in: null (default) answers unpaid (PayFailure). Only a test's own code sets it, to the
        /// amount paid; then pay events answer PaySuccess("&lt;amount&gt;,&lt;param&gt;").</summary>
        public static string BillingPaid;

        /// <summary>Runs one frame: queued main-thread work, Start, Update, Invoke, coroutines, then end of frame
        /// (destroys, level load, quit).</summary>
        public static void Frame(float deltaTime) { Scene.Frame(deltaTime); }

        /// <summary>A click as NGUI does it; false if it was ignored (inactive object, disabled button).</summary>
        public static bool Click(GameObject go) { return Scene.Click(go); }

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void Press(KeyCode key) { lock (Scene.keysPressed) Scene.keysPressed.Add(key); }

        /// <summary>Object at a path ("a/b") from the scene roots, without creating anything; null if absent.</summary>
        public static GameObject FindPath(string path) { return Scene.FindExisting(path); }

        /// <summary>The object's component of type T if it has one (unlike GetComponent, never adds it).</summary>
        public static T Existing<T>(GameObject go) where T : Component
        {
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        /// <summary>The scene's root objects (DontDestroyOnLoad ones included), in creation order.</summary>
        public static IEnumerable<GameObject> Roots() { return Scene.Roots(); }

        /// <summary>Quits now (as when the process is ended): OnApplicationQuit on every script, then HasQuit is
        /// true even if a script called Application.CancelQuit.</summary>
        public static void Quit() { Scene.Quit(true); }

        /// <summary>True once the game has quit (Application.Quit or Quit).</summary>
        public static bool HasQuit { get { return Scene.quitted; } }

        /// <summary>Queues work to run on the main thread at the start of the next frame.</summary>
        public static void Post(Action action) { Scene.posted.Enqueue(action); }
    }
}
