// Stand-in for Unity: UnityEngine.RangeAttribute, an editor marker.
namespace UnityEngine
{
    /// <summary>Inspector value range (no effect here).</summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class RangeAttribute : System.Attribute { public RangeAttribute(float min, float max) { } }
}
