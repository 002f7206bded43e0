/// <summary>
/// Animation playback contract with one Play method for each AnimationType member, 32 in all,
/// covering moves, attacks, guards, dodges, hits, KOs, and ready, win and rest. Only the four
/// directional dodges take a normalizeTime argument; plain PlayDodge takes none.
/// </summary>
public interface IBoxerAnim
{
    void PlayIdle();
    void PlayMoveFoward();
    void PlayMoveBehind();
    void PlayMoveLeft();
    void PlayMoveRight();
    void PlayWeakIdle();
    void PlayCrossLeft();
    void PlayCrossRight();
    void PlayHookLeft();
    void PlayHookRight();
    void PlayUpHookLeft();
    void PlayUpHookRight();
    void PlayGuard();
    void PlayIdleToGuard();
    void PlayGuardToIdle();
    void PlayGuardLeft();
    void PlayGuardRight();
    void PlayGuardHead();

    void PlayDodge();
    void PlayDodgeBehind(float normalizeTime);
    void PlayDodgeLeft(float normalizeTime);
    void PlayDodgeRight(float normalizeTime);
    void PlayDodgeSquats(float normalizeTime);

    void PlayHitFront();
    void PlayHitLeft();
    void PlayHitRight();

    void PlayKOCross();
    void PlayKOHookLeft();
    void PlayKOHookRight();

    void PlayReadyPose();
    void PlayWin();
    void PlayRest();
}
