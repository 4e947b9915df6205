// A stand-in for the Unity engine: PlayerPrefs kept in a small text file, one "key<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, float> values;
        static string loadedFrom;

        /// <summary>The file named by PLAYERPREFS_FILE, else playerprefs.txt in the working folder.</summary>
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        /// <summary>Read at first use, and again when the setting names another file.</summary>
        static Dictionary<string, float> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = File.Exists(loadedFrom)
                    ? File.ReadAllLines(loadedFrom).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
                    : new Dictionary<string, float>();
                return values;
            }
        }

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void Save() =>
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
    }
}
