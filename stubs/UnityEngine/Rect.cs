// Stand-in for Unity: UnityEngine.Rect, a 2D rectangle value.
using System;

namespace UnityEngine
{
    /// <summary>A rectangle: x, y, width, height.</summary>
    [Serializable]
    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
