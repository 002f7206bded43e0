using System;

/// <summary>
/// Saved state of one computer club: level, exp and ladder score (fields, passed by ref to ClubManager).
/// </summary>
[Serializable]
public class JsonEnemyClubInfo
{
    public int ClubId;
    public int ClubLv;
    public int CurExp;
    public int Score;

    public JsonEnemyClubInfo() { }

    /// <summary>
    /// A generated level and score, not yet bound to a club id.
    /// </summary>
    public JsonEnemyClubInfo(int clubLv, int score)
    {
        ClubLv = clubLv;
        Score = score;
    }

    public JsonEnemyClubInfo(int clubId)
    {
        ClubId = clubId;
    }
}
