// Stand-in for Unity's PlayerPrefs: saved values in PersistentData/PlayerPrefs.txt, one
// "key=value" a line, which a person can read and edit; the file is written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Values load from the file on first use and stay cached until Reload; each SetString rewrites
    /// the whole file, and GetInt parses the stored text, so a value that is not a number gives the
    /// default.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string filePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(filePath))
                    {
                        foreach (var line in File.ReadAllLines(filePath))
                        {
                            int split = line.IndexOf('=');
                            if (split > 0)
                                values[line.Substring(0, split)] = line.Substring(split + 1);
                        }
                    }
                }

                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }

            File.WriteAllLines(filePath, lines);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
