// Stand-in for Unity: UnityEngine.UI.Image, a UI picture (the screen dump shows its sprite's name).
namespace UnityEngine.UI
{
    /// <summary>A picture: sprite, colour, fill.</summary>
    public class Image : Graphic
    {
        private float _fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
    }
}
