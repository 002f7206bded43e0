using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Drives the UI's per-frame logic and delayed calls; one object "UITimerManager", kept across
/// scene loads. Delays run in real time, so a paused game (timeScale 0) does not stop them.
/// </summary>
public class UITimerManager : MonoBehaviour
{
    private static UITimerManager _instance;

    public static UITimerManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("UITimerManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<UITimerManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Raised once each frame.
    /// </summary>
    public event Action UpdateDelegateEvent;

    void Update()
    {
        if (UpdateDelegateEvent != null)
        {
            UpdateDelegateEvent();
        }
    }

    /// <summary>
    /// Calls callback once, seconds from now.
    /// </summary>
    public void AddDelayInvoke(float seconds, Action callback)
    {
        StartCoroutine(DelayInvoke(seconds, callback));
    }

    private IEnumerator DelayInvoke(float seconds, Action callback)
    {
        yield return new WaitForSecondsRealtime(seconds);
        callback();
    }
}
