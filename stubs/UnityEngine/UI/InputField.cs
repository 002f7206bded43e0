// Stand-in for Unity: UnityEngine.UI.InputField; typed into by Host.Type.
namespace UnityEngine.UI
{
    /// <summary>A text box with its placeholder label; never focused (no keyboard).</summary>
    public class InputField : Selectable
    {
        private Graphic _placeholder;
        public string text { get; set; } = "";
        public bool isFocused { get { return false; } }
        /// <summary>The label shown while empty (child "Placeholder" on blank art).</summary>
        public Graphic placeholder
        {
            get { return _placeholder != null || !go.placeholder ? _placeholder : _placeholder = transform.Find("Placeholder").GetComponent<Text>(); }
            set { _placeholder = value; }
        }
    }
}
