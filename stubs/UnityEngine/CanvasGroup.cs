// Stand-in for Unity: UnityEngine.CanvasGroup, alpha and input switches for a UI subtree.
namespace UnityEngine
{
    /// <summary>Alpha (0 hides the subtree from the screen dump), interactable and blocksRaycasts for the objects below it.</summary>
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
