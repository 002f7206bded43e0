using UnityEngine.UI;

/// <summary>
/// The Button of buttons drawn from several images (frame, icon, label); the code uses only
/// Button's own members (onClick, interactable).
/// </summary>
public class MultiImageButton : Button
{
}
