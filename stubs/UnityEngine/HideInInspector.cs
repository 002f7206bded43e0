// Stand-in for Unity: UnityEngine.HideInInspector, an editor marker.
namespace UnityEngine
{
    /// <summary>Hides a field in the inspector (no effect here).</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute { }
}
