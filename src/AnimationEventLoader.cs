using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls handlers at set points of an Animation's clips: each AddEvent puts an AnimationEvent on
/// the clip, and the clip, as it plays past that point, sends it to this component on the same
/// object. Events carry their loader, so other loaders on clips shared between objects ignore them.
/// </summary>
public class AnimationEventLoader : MonoBehaviour
{
    public delegate void EventHandle();

    private readonly List<EventHandle> _handles = new List<EventHandle>();

    /// <summary>
    /// True: each AddEvent replaces the events already on its clip (one event a clip, none left from
    /// an earlier bind); false: events add up, several on one clip.
    /// </summary>
    private bool _isOneEventAClip;

    /// <summary>
    /// Adds a loader for anim's clips; see _isOneEventAClip for the flag.
    /// </summary>
    public static AnimationEventLoader BuildBind(Animation anim, bool isOneEventAClip = true)
    {
        return Bind<AnimationEventLoader>(anim.gameObject, isOneEventAClip);
    }

    protected static T Bind<T>(GameObject go, bool isOneEventAClip) where T : AnimationEventLoader
    {
        T loader = go.AddComponent<T>();
        loader._isOneEventAClip = isOneEventAClip;
        return loader;
    }

    /// <summary>
    /// Calls handle when clip plays past normalizedTime (0 start, 1 end) of its length.
    /// </summary>
    public void AddEvent(AnimationClip clip, float normalizedTime, EventHandle handle)
    {
        AnimationEvent evt = new AnimationEvent();
        evt.time = clip.length * normalizedTime;
        evt.functionName = "OnClipEvent";
        evt.intParameter = _handles.Count;
        evt.objectReferenceParameter = this;
        _handles.Add(handle);
        if (_isOneEventAClip)
        {
            clip.events = new AnimationEvent[] { evt };
        }
        else
        {
            clip.AddEvent(evt);
        }
    }

    /// <summary>
    /// Receives the clip's events.
    /// </summary>
    protected void OnClipEvent(AnimationEvent evt)
    {
        if (evt.objectReferenceParameter == this)
        {
            _handles[evt.intParameter]();
        }
    }
}
