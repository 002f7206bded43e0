// Stand-in for Unity: UnityEngine.Collider, base of the trigger volumes.
namespace UnityEngine
{
    /// <summary>A volume; overlaps are reported (OnTriggerEnter/Exit) in the physics step.</summary>
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>The Rigidbody on this object or the nearest parent.</summary>
        internal Rigidbody Body()
        {
            for (Transform t = transform; t != null; t = t.parentT)
                if (t.go.components.Find(c => c is Rigidbody) is Rigidbody r) return r;
            return null;
        }
        /// <summary>World centre and half size; radius below 0 for a box (boxes stay axis-aligned).</summary>
        internal abstract void World(out Vector3 center, out Vector3 half, out float radius);
    }
}
