// Stand-in for the Unity engine (UnityEngine.dll): input, time, screen, application, cursor, logging,
// system information, PlayerPrefs (kept in a file) and the attributes the scripts carry.
// The host sets what a real engine reads from the machine (keys, mouse, screen size, data path).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Equals = 61, A = 97, D = 100, S = 115, W = 119,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad7 = 263, Keypad8, Keypad9,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
        internal static float scroll;

        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKeyDown { get { return down.Count > 0 || buttonsDown[0] || buttonsDown[1] || buttonsDown[2]; } }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
        public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }
        /// <summary>
        /// Only "Mouse ScrollWheel" has a value and any other name gives 0, unlike Unity, which
        /// reads the axes set up in its input settings and throws for a name not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? scroll : 0f; }

        // Called by the player after each frame: what went down or up is now only held or released.
        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); scroll = 0;
            for (int i = 0; i < 3; i++) buttonsDown[i] = buttonsUp[i] = false;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed sixtieth of a second each frame, unlike Unity, which measures the time the last
        /// frame took.
        /// </summary>
        internal static float frameDelta = 1f / 60f;
        // Scaled by timeScale, as the engine's deltaTime is.
        public static float deltaTime { get { return frameDelta * timeScale; } }
        public static float timeScale { get; set; } = 1f;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public override string ToString() { return width + " x " + height; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
        public static bool fullScreen { get; set; } = true;
        public static Resolution[] resolutions { get; internal set; } = new Resolution[0];
        /// <summary>
        /// The size changes at once, unlike Unity, which applies a resolution switch when the
        /// current frame is finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public static class Application
    {
        public static string dataPath { get; internal set; } = "";
        public static bool isEditor { get { return false; } }
        public static void Quit() { Player.Quit(); }
    }

    public enum CursorLockMode { None = 0, Confined = 2 }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Player.Log("log", message); }
        public static void LogError(object message) { Player.Log("error", message); }
        public static void LogException(Exception exception) { Player.Log("exception", exception); }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>
        /// Gives 0, unlike Unity, which gives the machine's memory in megabytes.
        /// </summary>
        public static int systemMemorySize { get { return 0; } }
        public static string processorType { get { return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "unknown"; } }
        public static int processorFrequency { get { return 0; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string graphicsDeviceName { get { return "none (engine stand-in)"; } }
        public static string graphicsDeviceType { get { return "Null"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static int graphicsMemorySize { get { return 0; } }
    }

    // Kept in the file the host names (Player.PrefsFile), one "key<TAB>type<TAB>value" line a key,
    // written on each change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != Player.PrefsFile)
            {
                values = new Dictionary<string, string>();
                loadedFrom = Player.PrefsFile;
                if (loadedFrom != null && File.Exists(loadedFrom))
                    foreach (var line in File.ReadAllLines(loadedFrom))
                    {
                        int t = line.IndexOf('\t');
                        if (t > 0) values[line.Substring(0, t)] = Unescape(line.Substring(t + 1));
                    }
            }
            return values;
        }
        static string Unescape(string s)
        {
            var b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\' && i + 1 < s.Length) b.Append(s[++i] == 'n' ? '\n' : s[i]); else b.Append(s[i]);
            return b.ToString();
        }
        static string Get(string key, char type)
        {
            string v;
            return Values().TryGetValue(key, out v) && v.Length > 1 && v[0] == type ? v.Substring(2) : null;
        }
        static void Set(string key, char type, string value)
        {
            Values()[key] = type + "\t" + value;
            if (loadedFrom == null) return;
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "\t" + kv.Value.Replace("\\", "\\\\").Replace("\n", "\\n"));
            File.WriteAllLines(loadedFrom, lines.ToArray());
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { var v = Get(key, 'f'); return v == null ? 0f : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, 's', value); }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }

    public class AsyncOperation
    {
        internal float _progress;
        public bool isDone { get; internal set; }
        public float progress { get { return _progress; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Player.SceneIndex }; }
        public static void LoadScene(int sceneBuildIndex) { Player.LoadScene(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Player.LoadSceneAsync(sceneName); }
    }
}

// UnityEngine.UI is a separate engine module; SceneLoader imports it and uses nothing from it.
namespace UnityEngine.UI
{
    static class Module { }
}
