// Stand-in for Unity: UnityEngine.UI.Text, a UI label.
namespace UnityEngine.UI
{
    /// <summary>A label; the screen dump shows its text.</summary>
    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }
}
