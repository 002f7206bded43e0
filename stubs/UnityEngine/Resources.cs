// Stand-in for Unity: UnityEngine.Resources; text files are real, every other asset is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>Loads assets by path: a TextAsset from a text file under Host.DataPath, else a placeholder named after the path.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        /// <summary>A TextAsset when a file path.* exists (else null for a TextAsset); any other type: its placeholder, the same one each time.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset))
            {
                string full = Path.Combine(Host.DataPath, path), dir = Path.GetDirectoryName(full);
                string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*") : new string[0];
                return found.Length > 0 ? new TextAsset(Path.GetFileName(path), File.ReadAllText(found[0])) : null;
            }
            string key = systemTypeInstance.Name + ":" + path;
            if (!_cache.TryGetValue(key, out Object o) || !o) _cache[key] = o = Placeholder(path, systemTypeInstance);
            return o;
        }

        /// <summary>Blank art: a prefab (named after the last part of the path) whose Find/GetComponent fill in what is asked, or an empty asset named after the path.</summary>
        private static Object Placeholder(string path, Type t)
        {
            if (t == typeof(GameObject)) return new GameObject(path.Substring(path.LastIndexOf('/') + 1), true, true) { placeholder = true };
            if (t == typeof(RuntimeAnimatorController)) return RuntimeAnimatorController.Blank(path);
            var asset = (Object)Activator.CreateInstance(t);
            asset.name = path;
            return asset;
        }

        internal static void Clear() { _cache.Clear(); }
    }
}
