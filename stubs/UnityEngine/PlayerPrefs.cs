// Stand-in for the Unity engine: PlayerPrefs kept in memory; Save writes them to a plain text file in
// the working directory, one key and value a line, which the next start reads.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static PlayerPrefs()
        {
            Load();
        }

        internal static void Load()
        {
            values = File.Exists(file)
                ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                : new Dictionary<string, string>();
        }

        public static void SetInt(string key, int value) => values[key] = value.ToString();

        public static int GetInt(string key) => values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0;

        public static void SetString(string key, string value) => values[key] = value;

        public static string GetString(string key) => values.TryGetValue(key, out string value) ? value : "";

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();

        public static void Save() => File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
    }
}
