// Stand-in for Unity: UnityEngine.RectTransform, the Transform of UI objects (plain stored values).
namespace UnityEngine
{
    /// <summary>A Transform with a UI rectangle of size sizeDelta around its centre.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
    }
}
