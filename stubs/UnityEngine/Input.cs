// Stand-in for the Unity engine (not Unity): input, screen, time, log and saved preferences.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool released;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// True during the one frame after the host releases a tap.
        /// </summary>
        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && released;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 32; }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// What was logged and played since the host last took the lines.
        /// </summary>
        public static readonly List<string> lines = new List<string>();

        public static void Log(object message)
        {
            lines.Add("log " + message);
        }
    }

    /// <summary>
    /// Held in memory; the host reads and writes them as a KEY=VALUE text file.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.ContainsKey(key) ? values[key] : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// Replaces what is held with the file's values; a missing file leaves nothing saved.
        /// </summary>
        public static void Load(string path)
        {
            values.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    values[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
        }

        public static void Save(string path)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }
    }
}
