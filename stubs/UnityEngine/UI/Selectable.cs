// Stand-in for Unity: UnityEngine.UI.Selectable, base of the interactive UI controls.
namespace UnityEngine.UI
{
    /// <summary>A control that can be interactable; a CanvasGroup above it can turn interaction off.</summary>
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>Interactable, and no enabled CanvasGroup on it or above says otherwise.</summary>
        public bool IsInteractable()
        {
            for (Transform t = transform; interactable && t != null; t = t.parentT)
                if (t.go.components.Exists(c => c is CanvasGroup g && g.enabled && !g.interactable)) return false;
            return interactable;
        }
    }
}
