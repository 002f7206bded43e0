// Stand-in for Unity: UnityEngine.EventSystems.EventSystem; there is no pointer, clicks come from Host.Click.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>The scene's input hub: current is the first enabled one; no pointer is ever over an object.</summary>
    public class EventSystem : MonoBehaviour
    {
        private static readonly List<EventSystem> _systems = new List<EventSystem>();
        public static EventSystem current { get { return _systems.Count > 0 ? _systems[0] : null; } }

        private void OnEnable() { _systems.Add(this); }
        private void OnDisable() { _systems.Remove(this); }
        public bool IsPointerOverGameObject() { return false; }
        internal static void Reset() { _systems.Clear(); }
    }
}
