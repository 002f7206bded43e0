/// <summary>
/// One boxer's statistics for a round or for the whole match, as the scoreboard shows them.
/// </summary>
public class ScoreData
{
    /// <summary>
    /// Punches thrown.
    /// </summary>
    public int PunchCount;
    /// <summary>
    /// Punches that hurt the opponent (guard crashes included).
    /// </summary>
    public int HitCount;
    /// <summary>
    /// Punches blocked by this boxer's guard.
    /// </summary>
    public int GuardSuccesCount;
    /// <summary>
    /// Punches this boxer dodged.
    /// </summary>
    public int DodgeSuccessCount;
    /// <summary>
    /// Times this boxer broke through a guard that had too little stamina to hold.
    /// </summary>
    public int DisruptingCount;
    /// <summary>
    /// Points: GameConfig.NORMAL_GET_SCORE per hit, guard or dodge, SPECIAL_GET_SCORE per uppercut hit.
    /// </summary>
    public int Score;

    /// <summary>
    /// Hits per hundred punches, 0 before the first punch.
    /// </summary>
    public float HitRate
    {
        get { return PunchCount == 0 ? 0 : HitCount * 100f / PunchCount; }
    }
}
