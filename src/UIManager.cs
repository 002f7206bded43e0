using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI root: one object "UIRoot", kept across scene loads, that holds every dialog's panel,
/// and the dialogs made so far.
/// </summary>
public class UIManager : MonoBehaviour
{
    private static UIManager _instance;

    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("UIRoot");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<UIManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The dialogs made so far, by class name.
    /// </summary>
    public readonly Dictionary<string, BaseDialog> DicDialogs = new Dictionary<string, BaseDialog>();

    /// <summary>
    /// Hides every visible dialog.
    /// </summary>
    public void HideAllDialog()
    {
        // A copy: a dialog's AfterHide may make another dialog.
        foreach (BaseDialog dialog in new List<BaseDialog>(DicDialogs.Values))
        {
            dialog.Hide();
        }
    }
}
