// Stand-in for Unity's PlayerPrefs: in memory, or in the JSON file given to EngineDriver.Reset (saved on each change).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            // Writes the file on every change, while Unity writes on Save() or on quit.
            Save();
        }

        public static bool HasKey(string key) { return ints.ContainsKey(key); }

        public static void DeleteAll()
        {
            ints.Clear();
            Save();
        }

        internal static void Load(string path)
        {
            file = path;
            ints = path != null && File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(path))
                : new Dictionary<string, int>();
        }

        static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(ints));
        }
    }
}
