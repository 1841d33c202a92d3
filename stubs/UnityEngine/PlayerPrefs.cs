// Stand-in for UnityEngine.PlayerPrefs (the Unity engine can't be had here): the values live in one
// JSON file, PlayerPrefs.json under Application.persistentDataPath, read on first use and written by
// Save(). A changed persistentDataPath (UNITY_PERSISTENT_DATA_PATH) is read anew.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, JToken> s_values;
        static string s_file;

        static Dictionary<string, JToken> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_values == null || s_file != file)
                {
                    s_file = file;
                    s_values = File.Exists(file)
                        ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(file))
                        : new Dictionary<string, JToken>();
                }
                return s_values;
            }
        }

        internal static void Forget() => s_values = null;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void SetString(string key, string value) => Values[key] = value;

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out JToken v) && v.Type == JTokenType.Integer ? v.Value<int>() : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            Values.TryGetValue(key, out JToken v) && v.Type == JTokenType.String ? v.Value<string>() : defaultValue;

        /// <summary>
        /// Nothing reaches the file unless Save is called. Unity also writes the preferences on its
        /// own when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(s_file ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"),
            JsonConvert.SerializeObject(Values, Formatting.Indented));
    }
}
