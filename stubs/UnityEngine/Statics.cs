// Stand-in for Unity's static services: stored preferences, time, input, the device and scene loading.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)System.Math.Floor(f);
        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("[device] vibrate");
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed 1024 that nothing here updates. Unity reports the device's own graphics memory
        /// in megabytes.
        /// </summary>
        public static int graphicsMemorySize = 1024;
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.sceneName;
        /// <summary>
        /// Logs the URL with a [device] prefix instead of opening it, as Vibrate does for
        /// vibration. The tests read these lines back from the captured console.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("[device] open " + url);
        public static void LoadLevel(string name) => Engine.LoadScene(name);
        public static void LoadLevelAsync(int index) => Engine.LoadScene(index);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadSceneAsync(string sceneName) => Engine.LoadScene(sceneName);
    }
}
