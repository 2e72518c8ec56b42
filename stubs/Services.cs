// Stand-in for the Unity engine's static services (UnityEngine.Application, PlayerPrefs, Input,
// Cursor, Random, Debug) and UnityEngine.SceneManagement.SceneManager, on the frames of Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName => Engine.loadedLevel;
        /// <summary>This machine is offline: NotReachable unless set.</summary>
        public static NetworkReachability internetReachability { get; set; }

        /// <summary>Loads at the end of the frame, through the host's scene table.</summary>
        public static void LoadLevel(string name) => Engine.pendingLoad = name;
        public static void Quit() => Engine.HasQuit = true;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    /// <summary>Key-value store for the run; a missing key reads as "" or 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Input
    {
        /// <summary>Set by the host; screen coordinates are world units here.</summary>
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>The game's log goes to standard error; standard output is what the player sees.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(Engine.BuildList[sceneBuildIndex]);
    }
}
