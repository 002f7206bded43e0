// Stand-in for Unity: UnityEngine.Camera; nothing is rendered, its settings are kept.
namespace UnityEngine
{
    /// <summary>A camera and the layers it shows.</summary>
    public class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
    }
}
