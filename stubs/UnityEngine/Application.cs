// Stand-in for UnityEngine.Application, Debug, PlayerPrefs, Resources and SceneManagement: levels and prefabs
// come from what the host registered with Engine; PlayerPrefs keep their values in a plain file between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, XboxOne }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        // Raised by Quit: the host ends its run.
        public static event Action quitting;

        /// <summary>
        /// Always LinuxPlayer in this stub, unlike Unity, which reports the platform it runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static int loadedLevel => Engine.loadedLevel;
        public static string loadedLevelName => Engine.LevelName(Engine.loadedLevel);

        public static void LoadLevel(int index) => Engine.RequestLevel(index);
        public static void LoadLevel(string name) => Engine.RequestLevel(Engine.LevelIndex(name));
        public static void Quit() => quitting?.Invoke();
        /// <summary>
        /// Only logs the address here, where Unity opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        internal static void Log(string message, string stack, LogType type) => logMessageReceived?.Invoke(message, stack, type);
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString() ?? "Null", "", LogType.Log);
        public static void LogError(object message) => Application.Log(message?.ToString() ?? "Null", Environment.StackTrace, LogType.Error);
        public static void LogException(Exception e) => Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
        /// <summary>
        /// Draws nothing in this stub; Unity draws the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out var o) ? o : null;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static bool dirty;
        static string file;

        // The file the values are kept in; the host may point it elsewhere (a test's own folder).
        public static string path
        {
            get => file ??= Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ??
                            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WhosYourDaddy", "PlayerPrefs.txt");
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Unescape(p[1]), v = Unescape(p[2]);
                        values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                                    : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");

        static void Set(string key, object v) { Values[key] = v; dirty = true; }
        static T Get<T>(string key, T def) => Values.TryGetValue(key, out var v) && v is T t ? t : def;

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key) => Get(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void DeleteKey(string key) { if (Values.Remove(key)) dirty = true; }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Escape(kv.Key) + "\t" +
                Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
            dirty = false;
        }
        /// <summary>
        /// Engine.Step calls this at the end of every frame, so changes reach the file without
        /// Save, while Unity writes them on Save or when the application quits.
        /// </summary>
        internal static void Flush() { if (dirty) Save(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Application.LoadLevel(name);
    }
}
