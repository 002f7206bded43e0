// Stand-in for Unity: UnityEngine.AudioClip, blank sound named after its path.
namespace UnityEngine
{
    /// <summary>A blank sound of one second.</summary>
    public class AudioClip : Object { }
}
