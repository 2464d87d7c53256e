// Stand-in for Unity's PlayerPrefs (UnityEngine): typed key/values in a JSON file under Application.persistentDataPath, loaded on first use, written by Save().
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // Each value is stored as its kind ("int", "float", "string") and its text.
        static Dictionary<string, string[]> s_Values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string[]> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string[]>();
                }
                return s_Values;
            }
        }

        static string Get(string key, string kind)
        {
            return Values.TryGetValue(key, out string[] v) && v[0] == kind ? v[1] : null;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }

        public static void SetInt(string key, int value) { Values[key] = new[] { "int", value.ToString(CultureInfo.InvariantCulture) }; }
        public static void SetFloat(string key, float value) { Values[key] = new[] { "float", value.ToString("R", CultureInfo.InvariantCulture) }; }
        public static void SetString(string key, string value) { Values[key] = new[] { "string", value ?? "" }; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

        // The engine writes the preferences when the application quits.
        internal static void SaveIfLoaded() { if (s_Values != null) Save(); }
    }
}
