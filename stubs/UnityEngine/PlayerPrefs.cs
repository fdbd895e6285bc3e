// Stand-in for the Unity engine's PlayerPrefs: the keys live in a text file, so a saved game
// survives a restart. PLAYERPREFS_FILE names the file; by default it lies in the user's local
// application data folder, outside the source tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
        static string loadedPath;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (!string.IsNullOrEmpty(path)) return path;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "tile-game", "playerprefs.txt");
            }
        }

        public static int GetInt(string key)
        {
            string value = Get(key, 'i');
            return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key)
        {
            string value = Get(key, 'f');
            return value == null ? 0 : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key)
        {
            return Get(key, 's') ?? "";
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value);
        }

        // A key read as another type than it was saved reads as missing, as in the engine.
        static string Get(string key, char type)
        {
            Load();
            KeyValuePair<char, string> entry;
            return values.TryGetValue(key, out entry) && entry.Key == type ? entry.Value : null;
        }

        static void Set(string key, char type, string value)
        {
            Load();
            values[key] = new KeyValuePair<char, string>(type, value);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> entry in values)
                lines.Add(entry.Value.Key + "\t" + entry.Key + "\t" + entry.Value.Value);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedPath)));
            File.WriteAllLines(loadedPath, lines);
        }

        // The file is read again whenever the setting names another one.
        static void Load()
        {
            string path = FilePath;
            if (path == loadedPath) return;
            loadedPath = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3) values[parts[1]] = new KeyValuePair<char, string>(parts[0][0], parts[2]);
            }
        }
    }
}
