// Stand-in for the Unity engine (UnityEngine.dll), not the engine: time, saved values, assets, scenes,
// input and screen as the scripts read them. The host fills them through Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>
        /// PlayerPrefs here live only in a dictionary in memory and are cleared by Host.Reset,
        /// unlike Unity, which keeps them on disk between runs.
        /// </summary>
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteKey(string key) => values.Remove(key);

        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            // A path with no registered prefab gives an empty placeholder here, unlike Unity,
            // which returns null.
            if (prefabs.TryGetValue(path, out var prefab))
                return prefab;
            var placeholder = new GameObject(path.Split('/').Last(), false);
            placeholder.AddComponent<Transform>();
            return placeholder;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName { get; internal set; } = string.Empty;

        public static void LoadLevel(string name) => Host.levelToLoad = name;

        public static void LoadLevel(int index) => Host.levelToLoad = Host.scenes[index].name;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary
    }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();

        public static Touch[] touches { get; internal set; } = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKey(string name) => held.Contains(name);

        public static bool GetKeyUp(string name) => released.Contains(name);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;

        public static int height { get; set; } = 720;
    }
}
