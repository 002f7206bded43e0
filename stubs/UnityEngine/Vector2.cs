// Stand-in for Unity: UnityEngine.Vector2, a 2D vector value.
using System;

namespace UnityEngine
{
    /// <summary>A 2D vector.</summary>
    [Serializable]
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
    }
}
