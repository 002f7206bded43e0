// Stand-in for Unity: the host's side of the player (frames, keys, clicks, screen dump), used by the start program and tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>Drives the stand-in engine: steps frames, feeds keys and clicks, prints the screen.</summary>
    public static class Host
    {
        /// <summary>Folder that Resources.Load reads text assets from.</summary>
        public static string DataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>What SceneManager.LoadScene(buildIndex) builds: the action makes the scene's objects.</summary>
        public static void RegisterScene(int buildIndex, Action build) { Runtime.scenes[buildIndex] = build; }

        /// <summary>Runs one frame of this many seconds.</summary>
        public static void Step(float seconds) { Runtime.Step(seconds); }

        /// <summary>Key down in the next frame, up in the one after.</summary>
        public static void Press(KeyCode key) { Input.Press(key); }
        /// <summary>Key down from the next frame on, until Release.</summary>
        public static void Hold(KeyCode key) { Input.Queue(key, true); }
        /// <summary>Key up in the next frame.</summary>
        public static void Release(KeyCode key) { Input.Queue(key, false); }

        /// <summary>Queues OnApplicationFocus(hasFocus) for every live script, delivered in the next frame once its Start calls are done.</summary>
        public static void Focus(bool hasFocus) { Runtime.QueueFocus(hasFocus); }

        /// <summary>Clicks the enabled, interactable button at path; else a GUI.Button with that text drawn in OnGUI. False when nothing matched.</summary>
        public static bool Click(string path)
        {
            foreach (GameObject go in At(path))
                if (go.components.Find(c => c is Button b && b.enabled && b.IsInteractable()) is Button button && Reachable(go))
                {
                    try { button.onClick.Invoke(); }
                    catch (Exception e) { Debug.LogException(e); }
                    Runtime.FlushDestroy();
                    return true;
                }
            if (!GUI.drawn.Contains(path)) return false;
            GUI.clicked = path;
            return true;
        }

        /// <summary>Sets the text of the input field at path.</summary>
        public static bool Type(string path, string text)
        {
            foreach (GameObject go in At(path))
                if (go.components.Find(c => c is InputField f && f.enabled) is InputField field && Reachable(go))
                {
                    field.text = text;
                    return true;
                }
            return false;
        }

        /// <summary>The screen: each shown object's path with its Text, InputField, Image sprite and Button; then the GUI buttons.</summary>
        public static string Dump()
        {
            var sb = new StringBuilder();
            foreach (GameObject root in Runtime.roots.ToArray()) DumpTree(root, root.name, sb);
            foreach (string label in GUI.drawn) sb.Append("GUI Button \"").Append(label).Append("\"\n");
            return sb.ToString();
        }

        /// <summary>Forgets every object and scene without callbacks; resets time, keys and timeScale; PlayerPrefs are saved and read again on next use.</summary>
        public static void Reset()
        {
            Runtime.Reset();
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            EventSystem.Reset();
            Resources.Clear();
            PlayerPrefs.Forget();
        }

        /// <summary>Active objects whose path (root/child/...) is path.</summary>
        private static List<GameObject> At(string path)
        {
            var found = new List<GameObject>();
            string[] parts = path.Split('/');
            foreach (GameObject root in Runtime.roots) if (root.name == parts[0]) Walk(root.transform, parts, 1, found);
            return found;
        }
        private static void Walk(Transform t, string[] parts, int i, List<GameObject> found)
        {
            if (!t.go.activeInHierarchy) return;
            if (i == parts.Length) found.Add(t.go);
            else foreach (Transform c in t.children) if (c.go.name == parts[i]) Walk(c, parts, i + 1, found);
        }

        /// <summary>An enabled CanvasGroup on the object matching the test.</summary>
        private static bool Group(GameObject go, Predicate<CanvasGroup> test) { return go.components.Exists(c => c is CanvasGroup g && g.enabled && test(g)); }
        /// <summary>A click can reach it: no CanvasGroup on it or above is transparent or lets rays through.</summary>
        private static bool Reachable(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parentT)
                if (Group(t.go, g => g.alpha <= 0f || !g.blocksRaycasts)) return false;
            return true;
        }

        /// <summary>Writes the object's line (when it or an object below holds something shown) and those below it.</summary>
        private static bool DumpTree(GameObject go, string path, StringBuilder sb)
        {
            if (!go.activeInHierarchy || Group(go, g => g.alpha <= 0f)) return false;
            var line = new StringBuilder(path);
            int bare = line.Length;
            foreach (Component c in go.components)
            {
                if (c is Behaviour b && !b.enabled) continue;
                if (c is Text txt) line.Append("  Text \"").Append(txt.text).Append('"');
                if (c is InputField f) line.Append("  InputField \"").Append(f.text).Append('"');
                if (c is Image img) line.Append("  Image ").Append(img.sprite != null ? img.sprite.name : "(none)");
                if (c is Button btn) line.Append(btn.IsInteractable() && Reachable(go) ? "  Button" : "  Button (not interactable)");
            }
            int at = sb.Length;
            bool any = false;
            foreach (Transform ch in go.transform.children.ToArray()) any |= DumpTree(ch.go, path + "/" + ch.go.name, sb);
            if (line.Length == bare && !any) return false;
            sb.Insert(at, line.Append('\n').ToString());
            return true;
        }
    }
}
