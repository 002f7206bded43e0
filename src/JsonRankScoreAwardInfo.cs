using System;

/// <summary>
/// Saved state of one rank-score award: claimable once the highest score reaches it, claimed once.
/// </summary>
[Serializable]
public class JsonRankScoreAwardInfo
{
    public int RankScoreAwardId;
    public bool IsCanGet;
    public bool HaveGet;

    public JsonRankScoreAwardInfo() { }

    public JsonRankScoreAwardInfo(int rankScoreAwardId)
    {
        RankScoreAwardId = rankScoreAwardId;
    }
}
