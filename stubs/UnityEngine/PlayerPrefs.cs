// Stand-in for the Unity engine's PlayerPrefs, kept in a JSON file in persistentDataPath, and
// JsonUtility on System.Text.Json (public fields).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Prefs => store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), options) : new Store();

        internal static void Reload() => store = null;

        static T Get<T>(Dictionary<string, T> values, string key, T defaultValue) => values.TryGetValue(key ?? "", out T value) ? value : defaultValue;

        static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            DeleteKey(key);
            values[key ?? ""] = value;
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(Prefs.ints, key, defaultValue);

        public static float GetFloat(string key, float defaultValue = 0f) => Get(Prefs.floats, key, defaultValue);

        public static string GetString(string key, string defaultValue = "") => Get(Prefs.strings, key, defaultValue);

        public static void SetInt(string key, int value) => Set(Prefs.ints, key, value);

        public static void SetFloat(string key, float value) => Set(Prefs.floats, key, value);

        public static void SetString(string key, string value) => Set(Prefs.strings, key, value);

        public static bool HasKey(string key) => Prefs.ints.ContainsKey(key ?? "") || Prefs.floats.ContainsKey(key ?? "") || Prefs.strings.ContainsKey(key ?? "");

        /// <summary>
        /// DeleteKey is private here, unlike Unity, where PlayerPrefs.DeleteKey is public.
        /// </summary>
        static void DeleteKey(string key)
        {
            Prefs.ints.Remove(key ?? "");
            Prefs.floats.Remove(key ?? "");
            Prefs.strings.Remove(key ?? "");
        }

        public static void DeleteAll() => store = new Store();

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs, options));
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions plain = new JsonSerializerOptions { IncludeFields = true };
        static readonly JsonSerializerOptions pretty = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        /// <summary>
        /// Public properties are written too and private fields marked SerializeField are not.
        /// Unity's JsonUtility writes serializable fields only and does not write a bare array.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint = false) => JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : plain);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, plain);
    }
}
