// Stand-in for Unity: UnityEngine.RectTransform, the Transform of UI objects (plain stored values).
namespace UnityEngine
{
    /// <summary>A Transform with a UI rectangle of size sizeDelta around its centre; anchoredPosition is the local x/y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }
    }
}
