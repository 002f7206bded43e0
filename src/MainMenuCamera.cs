using UnityEngine;

/// <summary>
/// The main-menu scene camera: moves between the menu view and the shop view with its clips,
/// and can leave out the role layer while a boxer model loads.
/// </summary>
public class MainMenuCamera : MonoBehaviour
{
    private const string LAYER_ROLE = "Role";
    private const string ANIM_NAME_SHOW_VIEW = "MainMenuCamera_ShowView";
    private const string ANIM_NAME_BACK_ORIGINAL_VIEW = "MainMenuCamera_BackOriginalView";

    private Camera _camera;
    private Animation _anim;

    /// <summary>
    /// Adds this component to the scene's camera object, which holds the Camera and its Animation.
    /// </summary>
    public static MainMenuCamera Build(GameObject cameraGo)
    {
        return cameraGo.AddComponent<MainMenuCamera>();
    }

    void Awake()
    {
        _camera = GetComponent<Camera>();
        _anim = GetComponent<Animation>();
    }

    /// <summary>
    /// Adds or removes the role layer from the culling mask.
    /// </summary>
    public void SetRoleCullingVisible(bool isVisible)
    {
        int roleMask = 1 << LayerMask.NameToLayer(LAYER_ROLE);
        if (isVisible)
        {
            _camera.cullingMask |= roleMask;
        }
        else
        {
            _camera.cullingMask &= ~roleMask;
        }
    }

    /// <summary>
    /// Moves to the shop view, where the boxer model is framed.
    /// </summary>
    public void PlayShowViewAnim()
    {
        _anim.Play(ANIM_NAME_SHOW_VIEW);
    }

    /// <summary>
    /// Moves back to the menu view.
    /// </summary>
    public void PlayBackOriginalViewAnim()
    {
        _anim.Play(ANIM_NAME_BACK_ORIGINAL_VIEW);
    }
}
