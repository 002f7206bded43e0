using System;
using UnityEngine;

/// <summary>
/// Reports the app's focus changes (leaving for another app and coming back) while a check is open.
/// </summary>
public class CheckAppliactionFocus : MonoBehaviour
{
    private Action<bool> _onFocus;

    /// <summary>
    /// Adds a focus check to go.
    /// </summary>
    public static CheckAppliactionFocus BuildBind(GameObject go)
    {
        return go.AddComponent<CheckAppliactionFocus>();
    }

    /// <summary>
    /// From now on each focus change calls onFocus(hasFocus).
    /// </summary>
    public void OpeFocusCheck(Action<bool> onFocus)
    {
        _onFocus = onFocus;
    }

    /// <summary>
    /// Stops reporting focus changes.
    /// </summary>
    public void CloseFocusCheck()
    {
        _onFocus = null;
    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (_onFocus != null)
        {
            _onFocus(hasFocus);
        }
    }
}
