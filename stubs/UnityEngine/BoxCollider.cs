// Stand-in for Unity: UnityEngine.BoxCollider.
using System;

namespace UnityEngine
{
    /// <summary>A box of size around the object's position (kept axis-aligned in the world).</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
        internal override void World(out Vector3 c, out Vector3 half, out float r)
        {
            Vector3 s = Vector3.Scale(transform.lossyScale, size);
            c = transform.position;
            half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
            r = -1f;
        }
    }
}
