// Stand-in for the Unity engine (PlayerPrefs): int, float and string values by key, kept from one run to
// the next in a JSON file. The setting UNITY_PLAYERPREFS names the file (default: playerprefs.json in the
// system's temporary folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static bool dirty;

        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Path.GetTempPath(), "playerprefs.json"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (KeyValuePair<string, JsonElement> e in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
                    {
                        string text = e.Value[1].GetString();
                        switch (e.Value[0].GetString())
                        {
                            case "int": values[e.Key] = int.Parse(text, CultureInfo.InvariantCulture); break;
                            case "float": values[e.Key] = float.Parse(text, CultureInfo.InvariantCulture); break;
                            default: values[e.Key] = text; break;
                        }
                    }
                // Unsaved changes are written when the process exits, much as Unity saves
                // PlayerPrefs when the application quits.
                AppDomain.CurrentDomain.ProcessExit += (s, a) => Save();
                return values;
            }
        }

        static void Set(string key, object value) { Values[key] = value; dirty = true; }
        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) dirty = true; }
        public static void DeleteAll() { Values.Clear(); dirty = true; }
        /// <summary>A copy of every value, for the host to read.</summary>
        public static Dictionary<string, object> All() { return new Dictionary<string, object>(Values); }

        public static void Save()
        {
            dirty = false;
            Dictionary<string, string[]> saved = new Dictionary<string, string[]>();
            foreach (KeyValuePair<string, object> e in Values)
                saved[e.Key] = new[] { e.Value is int ? "int" : e.Value is float ? "float" : "string", Convert.ToString(e.Value, CultureInfo.InvariantCulture) };
            File.WriteAllText(FilePath, JsonSerializer.Serialize(saved));
        }
        internal static void Flush() { if (dirty) Save(); }
    }
}
