// Stand-in for the Unity engine: PlayerPrefs kept in a text file, key=value a line, written at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The environment variable PLAYERPREFS names the file; without it, playerprefs.txt in the
    /// working folder. A missing key reads as 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path
        {
            // Unity keeps PlayerPrefs in a per-platform store, such as the registry on Windows or
            // a plist on macOS, not in a text file; here every get reads the file anew, so edits
            // to it between calls show up.
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                }
            }
            return prefs;
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in prefs)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }

        static string Get(string key)
        {
            string text;
            Read().TryGetValue(key, out text);
            return text;
        }

        public static int GetInt(string key)
        {
            int value;
            int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key)
        {
            float value;
            float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static void SetFloat(string key, float value)
        {
            Write(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
