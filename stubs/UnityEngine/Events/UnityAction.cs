// Stand-in for Unity: UnityEngine.Events.UnityAction.
namespace UnityEngine.Events
{
    /// <summary>A callback with no argument.</summary>
    public delegate void UnityAction();
}
