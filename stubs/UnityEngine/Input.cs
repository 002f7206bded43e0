// Stand-in for Unity: UnityEngine.Input, keys pressed, held and released by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keyboard state for this frame, fed by Host.Press/Hold/Release.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>(), _up = new HashSet<KeyCode>();
        private static readonly List<KeyValuePair<KeyCode, bool>> _queue = new List<KeyValuePair<KeyCode, bool>>();
        private static readonly List<KeyCode> _pressed = new List<KeyCode>();

        /// <summary>
        /// Only keys the host queued before this frame's BeginFrame count, while Unity reads the
        /// keyboard itself.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return _up.Contains(key); }

        internal static void Queue(KeyCode key, bool down) { _queue.Add(new KeyValuePair<KeyCode, bool>(key, down)); }
        internal static void Press(KeyCode key) { Queue(key, true); _pressed.Add(key); }

        internal static void BeginFrame()
        {
            _down.Clear();
            _up.Clear();
            foreach (var k in _queue)
            {
                if (k.Value && _held.Add(k.Key)) _down.Add(k.Key);
                if (!k.Value && _held.Remove(k.Key)) _up.Add(k.Key);
            }
            _queue.Clear();
        }
        /// <summary>Keys given by Press go up in the next frame.</summary>
        internal static void EndFrame()
        {
            foreach (KeyCode k in _pressed) if (_down.Contains(k)) Queue(k, false);
            _pressed.RemoveAll(k => _down.Contains(k));
        }
        internal static void Reset() { _held.Clear(); _down.Clear(); _up.Clear(); _queue.Clear(); _pressed.Clear(); }
    }
}
