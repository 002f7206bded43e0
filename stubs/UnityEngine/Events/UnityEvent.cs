// Stand-in for Unity: UnityEngine.Events.UnityEvent, an event without arguments.
namespace UnityEngine.Events
{
    /// <summary>An event without arguments.</summary>
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}
