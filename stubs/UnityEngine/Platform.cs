// Stand-in for the Unity engine (not the real engine): Time, Screen, Application, PlayerPrefs, SystemInfo, Debug, attributes (also AOT and Serialization).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>Advances only with EngineLoop steps, never with the wall clock.</summary>
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            frameCount++;
        }
        internal static void Reset()
        {
            deltaTime = time = unscaledTime = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    /// <summary>Screen size in pixels, set by the host.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        /// <summary>
        /// Always false in this stub, unlike Unity, which gives true when the game runs inside the
        /// editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static string dataPath { get { return AppContext.BaseDirectory + "Assets"; } }
        /// <summary>A writable folder: GAME_PERSISTENT_DATA_PATH, else &lt;temp&gt;/GamePersistent; created on demand.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "GamePersistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>Set by the framework's scene loading.</summary>
        public static string loadedLevelName { get; set; } = "";
    }

    /// <summary>Key-value store saved to PlayerPrefs.txt under persistentDataPath; read back on first access.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Decode(p[1]), val = Decode(p[2]);
                        if (p[0] == "i") s_Values[key] = int.Parse(val);
                        else if (p[0] == "f") s_Values[key] = float.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                        else s_Values[key] = val;
                    }
                return s_Values;
            }
        }
        static string Encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }
        static string Decode(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }
        /// <summary>Drops unsaved values, as a restart does.</summary>
        internal static void Unload() { s_Values = null; }

        static T Get<T>(string key, T def) { object v; return Values.TryGetValue(key, out v) && v is T ? (T)v : def; }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        /// <summary>
        /// Only this call writes the file in this stub, unlike Unity, which also saves PlayerPrefs
        /// when the application quits.
        /// </summary>
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string val = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
                sb.Append(type).Append('\t').Append(Encode(kv.Key)).Append('\t').Append(Encode(val)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }
    }

    public static class SystemInfo
    {
        /// <summary>System memory in MB; the host may set it (e.g. below 2048 to act as a low-end device).</summary>
        public static int systemMemorySize { get; set; } = 8192;
    }

    public static class Debug
    {
        /// <summary>Sees every log as (level, message); level is "Log" or "Error". May be null.</summary>
        public static Action<string, string> LogHook;

        static void Write(string level, object message)
        {
            string m = message == null ? "Null" : message.ToString();
            if (level == "Log") Console.WriteLine(m);
            else Console.Error.WriteLine(level + ": " + m);
            var hook = LogHook;
            if (hook != null) hook(level, m);
        }
        public static void Log(object message) { Write("Log", message); }
        public static void LogError(object message) { Write("Error", message); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0;
        /// <summary>
        /// This stub has only the one-type constructor, unlike Unity, which also takes two or three
        /// component types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The tooltip text is dropped in this stub, unlike Unity, which keeps it in the
        /// attribute's tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        /// <summary>
        /// The old name is dropped in this stub, unlike Unity, which keeps it as the attribute's
        /// oldName.
        /// </summary>
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
