// Stand-in for Unity: UnityEngine.UI.ScrollRect, a scroll view (positions are plain values).
namespace UnityEngine.UI
{
    /// <summary>A scroll view over its content.</summary>
    public class ScrollRect : MonoBehaviour
    {
        private RectTransform _content;
        /// <summary>The scrolled content (child "Viewport/Content" on blank art).</summary>
        public RectTransform content
        {
            get { return _content != null || !go.placeholder ? _content : _content = (RectTransform)transform.Find("Viewport/Content"); }
            set { _content = value; }
        }
        public float horizontalNormalizedPosition { get; set; }
    }
}
