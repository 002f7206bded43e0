// Stand-in for Unity: UnityEngine.UI.Graphic, base of drawn UI (nothing is drawn here).
namespace UnityEngine.UI
{
    /// <summary>Something drawn in the UI: a colour and a rectangle.</summary>
    public abstract class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}
