// Stand-in for Unity's Time, Debug, Input and Application, and for PlayerPrefs, which keeps the
// saved game in a plain text file, one key a line: "key=int:5", "key=float:1.5", "key=string:text".
// The file is the TAP_SAVE environment variable, or playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        /// <summary>Set by the start while it passes a touch in.</summary>
        public static int touchCount { get; set; }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsEditor,
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        /// <summary>
        /// This stub always reports LinuxPlayer, unlike Unity, which reports the platform it runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>There is no browser here: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static bool dirty, read;

        public static string Path
        {
            get { return Environment.GetEnvironmentVariable("TAP_SAVE") ?? "playerprefs.txt"; }
        }

        internal static void Load()
        {
            values.Clear();
            read = true;
            dirty = false;
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path))
            {
                int eq = line.IndexOf('='), colon = eq < 0 ? -1 : line.IndexOf(':', eq);
                if (colon < 0) continue;
                string key = line.Substring(0, eq), type = line.Substring(eq + 1, colon - eq - 1), text = line.Substring(colon + 1);
                if (type == "int") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else if (type == "float") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = text;
            }
        }

        /// <summary>Writes the file when something changed since the last save.</summary>
        internal static void Save()
        {
            if (!dirty) return;
            dirty = false;
            File.WriteAllLines(Path, values.Select(kv => kv.Key + "=" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + ":"
                + (kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }

        static T Get<T>(string key, T defaultValue)
        {
            if (!read) Load();
            return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        static void Set(string key, object value)
        {
            if (!read) Load();
            if (values.TryGetValue(key, out object old) && old.Equals(value)) return;
            values[key] = value;
            dirty = true;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
    }
}
