using UnityEngine;

/// <summary>
/// AnimationEventLoader for the clips an Animator plays (found through its controller).
/// </summary>
public class AnimatorEventLoader : AnimationEventLoader
{
    /// <summary>
    /// Adds a loader for animator's clips; isOneEventAClip as in AnimationEventLoader.BuildBind.
    /// </summary>
    public static AnimatorEventLoader BuildBind(Animator animator, bool isOneEventAClip)
    {
        return Bind<AnimatorEventLoader>(animator.gameObject, isOneEventAClip);
    }
}
