// Stand-in for Unity: UnityEngine.SphereCollider.
using System;

namespace UnityEngine
{
    /// <summary>A sphere around the object's position, scaled by its largest world scale axis.</summary>
    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override void World(out Vector3 c, out Vector3 half, out float r)
        {
            Vector3 s = transform.lossyScale;
            c = transform.position;
            r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            half = new Vector3(r, r, r);
        }
    }
}
