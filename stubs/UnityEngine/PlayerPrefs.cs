// Stand-in for Unity's PlayerPrefs: int and string values, kept in memory or, when the host names
// a file, loaded from it and written to it on each Set as lines of key=value.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();
        static string file;

        /// <summary>For the host: loads the prefs from the file and saves them to it from now on.</summary>
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        internal static void Clear() => values.Clear();
    }
}
