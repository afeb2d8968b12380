// Stand-in for the engine's host-facing services: time, input, screen, application, quality,
// log, saved preferences and immediate GUI labels (see README.md). The host (player/) sets the
// input, the screen and the language, and loads and saves the preferences file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime, unscaledDeltaTime, time;
        public static float fixedDeltaTime = 0.02f;
    }

    /// <summary>One pointer (mouse button 0, or one finger), set by the host for each frame.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static Vector3 mousePosition;
        static bool held, down, up, pressNext, releaseNext;

        /// <summary>
        /// Only button 0 is answered, so any other button reads as false here, whereas Unity also
        /// reports the right and middle mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }

        public static void Press(float x, float y) { Move(x, y); held = pressNext = true; }
        public static void Move(float x, float y) { mousePosition = new Vector3(x, y, 0); }
        public static void Release() { held = false; releaseNext = true; }

        internal static void BeginFrame() { down = pressNext; up = releaseNext; pressNext = releaseNext = false; }
        internal static void EndFrame() { down = up = false; }
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        /// <summary>
        /// The fullscreen argument is ignored and only the two sizes are stored; Unity also
        /// switches the fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = -1;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Only logs the address; Unity opens it with the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Log("OpenURL: " + url, LogType.Log); }

        internal static void Log(string message, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(message, "", type);
            else Console.WriteLine(message);
        }
    }

    public static class QualitySettings
    {
        public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = 5;
        public static int vSyncCount = 1;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message?.ToString(), LogType.Log); }
        public static void LogWarning(object message) { Application.Log(message?.ToString(), LogType.Warning); }
        /// <summary>
        /// Empty: nothing is drawn, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>Kept in memory; the host loads them from a file at start and saves them at quit.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>One line a key: key, type (int or string), value, split by tabs.</summary>
        public static void Load(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (object)parts[2];
        }

        public static void Save(string path)
        {
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
        }

        public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(p => p.Key); } }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>What the labels drew this frame, for the host to print.</summary>
        public static readonly List<(Rect rect, string text)> labels = new List<(Rect, string)>();
        /// <summary>
        /// Only records the label for the host; Unity draws it, and only while OnGUI runs.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { labels.Add((position, text)); }
    }
}
