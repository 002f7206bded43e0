// Stand-in for Unity: UnityEngine.UI.Button; pressed by Host.Click.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A button: a click on an active, interactable one invokes onClick.</summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}
