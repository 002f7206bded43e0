// Stand-in for Unity: UnityEngine.Rigidbody; nothing is simulated, it only lets its colliders report triggers.
namespace UnityEngine
{
    /// <summary>A body; its presence lets overlaps of its colliders be reported.</summary>
    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
    }
}
