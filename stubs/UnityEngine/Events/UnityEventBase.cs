// Stand-in for Unity: UnityEngine.Events.UnityEventBase, a list of runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Listeners called in the order they were added.</summary>
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();
        public void RemoveAllListeners() { listeners.Clear(); }
    }
}
