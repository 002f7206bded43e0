// Stand-in for Unity: UnityEngine.GUI (immediate-mode buttons drawn in OnGUI), clicked only by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Immediate-mode UI: a Button returns true once after Host.Click of its text.</summary>
    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        private static readonly List<string> _current = new List<string>();
        internal static string clicked;

        public static bool Button(Rect position, string text)
        {
            _current.Add(text);
            if (clicked != text) return false;
            clicked = null;
            return true;
        }

        internal static void BeginFrame() { _current.Clear(); }
        /// <summary>Keeps the buttons drawn in this OnGUI pass.</summary>
        internal static void EndFrame() { drawn.Clear(); drawn.AddRange(_current); }
        internal static void Reset() { drawn.Clear(); _current.Clear(); clicked = null; }
    }
}
