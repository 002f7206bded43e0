/*
 * Plays the boxer's Animator states by AnimationType name and reports clip lengths. Awake caches
 * the Animator and a name-to-clip dictionary, which Length reads. Every Play wrapper passes an
 * enum member's name to the Animator on layer 0, so each state name must match its member name
 * exactly, spelling included. Speed scales the whole Animator, while Length always gives the
 * unscaled clip time.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The boxer's animations over its Animator: each state is named after its AnimationType member
/// (the clip list of the blank controller ships in Resources/BlankAnimatorController.txt).
/// </summary>
public class BoxerAnim : MonoBehaviour, IBoxerAnim
{
    private Animator _animator;
    private Dictionary<string, AnimationClip> _clips;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        // Clips are looked up by name later, so this cache must exist before Length is called.
        _clips = UtilsTools.GetAnimatorClipsToDic(_animator);
    }

    /// <summary>
    /// Playback speed factor of the Animator (GameConfig's punch speeds).
    /// </summary>
    public float Speed
    {
        // This applies to every state at once. A clip's real duration is Length divided by this
        // value, e.g. a 0.8 s clip at speed 2 lasts 0.4 s.
        set { _animator.speed = value; }
    }

    /// <summary>
    /// Length in seconds of the clip of this type at speed 1.
    /// </summary>
    public float Length(AnimationType type)
    {
        // The Dictionary indexer throws KeyNotFoundException when no clip has this member's name.
        return _clips[type.ToString()].length;
    }

    private void Play(AnimationType type, float normalizeTime = 0)
    {
        // Passing a normalized time makes the state jump to that point, even if it is already
        // playing. With the default 0, each call restarts the clip from its start.
        _animator.Play(type.ToString(), 0, normalizeTime);
    }

    public void PlayIdle() { Play(AnimationType.Idle); }
    public void PlayMoveFoward() { Play(AnimationType.MoveForward); }
    public void PlayMoveBehind() { Play(AnimationType.MoveBehind); }
    public void PlayMoveLeft() { Play(AnimationType.MoveLeft); }
    /// <summary>
    /// The state name is the member as spelled, MoveRigth.
    /// </summary>
    public void PlayMoveRight() { Play(AnimationType.MoveRigth); }
    public void PlayWeakIdle() { Play(AnimationType.WeakIdle); }
    public void PlayCrossLeft() { Play(AnimationType.CrossLeft); }
    public void PlayCrossRight() { Play(AnimationType.CrossRight); }
    public void PlayHookLeft() { Play(AnimationType.HookLeft); }
    public void PlayHookRight() { Play(AnimationType.HookRight); }
    public void PlayUpHookLeft() { Play(AnimationType.UpHookLeft); }
    public void PlayUpHookRight() { Play(AnimationType.UpHookRight); }
    public void PlayGuard() { Play(AnimationType.Guard); }
    public void PlayIdleToGuard() { Play(AnimationType.IdleToGuard); }
    public void PlayGuardToIdle() { Play(AnimationType.GuardToIdle); }
    public void PlayGuardLeft() { Play(AnimationType.GuardLeft); }
    public void PlayGuardRight() { Play(AnimationType.GuardRight); }
    public void PlayGuardHead() { Play(AnimationType.GuardHead); }
    public void PlayDodge() { Play(AnimationType.Dodge); }
    /// <summary>
    /// These dodges can begin partway through, e.g. 0.5 starts halfway through the clip.
    /// </summary>
    public void PlayDodgeBehind(float normalizeTime) { Play(AnimationType.DodgeBehind, normalizeTime); }
    public void PlayDodgeLeft(float normalizeTime) { Play(AnimationType.DodgeLeft, normalizeTime); }
    public void PlayDodgeRight(float normalizeTime) { Play(AnimationType.DodgeRight, normalizeTime); }
    public void PlayDodgeSquats(float normalizeTime) { Play(AnimationType.DodgeSquats, normalizeTime); }
    public void PlayHitFront() { Play(AnimationType.HitFront); }
    public void PlayHitLeft() { Play(AnimationType.HitLeft); }
    public void PlayHitRight() { Play(AnimationType.HitRight); }
    public void PlayKOCross() { Play(AnimationType.KOCross); }
    public void PlayKOHookLeft() { Play(AnimationType.KOHookLeft); }
    public void PlayKOHookRight() { Play(AnimationType.KOHookRight); }
    public void PlayReadyPose() { Play(AnimationType.ReadyPose); }
    public void PlayWin() { Play(AnimationType.Win); }
    public void PlayRest() { Play(AnimationType.Rest); }
}
