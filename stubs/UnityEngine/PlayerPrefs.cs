// A plain stand-in for Unity's PlayerPrefs (not Unity itself): Save() writes the values to a plain text file, one
// "i|s TAB key TAB value" a line, at the path in the PLAYERPREFS environment variable, else PlayerPrefs.txt in the
// working folder; the first use reads it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t', 3);
                            if (parts.Length == 3)
                            {
                                values[parts[1]] = parts[0] == "i" ? int.Parse(parts[2]) : parts[2];
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(pair => (pair.Value is int ? "i" : "s") + "\t" + pair.Key + "\t" + pair.Value));
        }
    }
}
