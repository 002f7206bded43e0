// Stand-in for Unity: UnityEngine.PlayerPrefs, small key/value settings kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Int/string values by key, kept in persistentDataPath/PlayerPrefs.json.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;
        private static bool _dirty;

        static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Save(); }

        /// <summary>
        /// Values live in one JSON file under persistentDataPath, but Unity keeps PlayerPrefs
        /// outside it, in the registry on Windows and in a plist on macOS.
        /// </summary>
        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)))
                    {
                        string v = kv.Value.Substring(2);
                        switch (kv.Value[0])
                        {
                            case 'i': _values[kv.Key] = int.Parse(v, CultureInfo.InvariantCulture); break;
                            default: _values[kv.Key] = v; break;
                        }
                    }
                return _values;
            }
        }
        private static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        private static void Set(string key, object value) { Values[key] = value; _dirty = true; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        /// <summary>Writes the values to the file.</summary>
        public static void Save()
        {
            if (_values == null || !_dirty) return;
            var data = new Dictionary<string, string>();
            foreach (var kv in _values)
                data[kv.Key] = kv.Value is int i ? "i:" + i.ToString(CultureInfo.InvariantCulture)
                    : "s:" + kv.Value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data));
            _dirty = false;
        }

        /// <summary>Saves, then drops the values so that the next access reads the file again.</summary>
        internal static void Forget() { Save(); _values = null; }
    }
}
