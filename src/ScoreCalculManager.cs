using System;
using System.Collections.Generic;

/// <summary>
/// Keeps each boxer's ScoreData for the current round and for the match, by BoxerCode.
/// </summary>
public class ScoreCalculManager
{
    private static ScoreCalculManager _instance;

    /// <summary>
    /// Created on first use; CompetitionManager clears it when a match is bound.
    /// </summary>
    public static ScoreCalculManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScoreCalculManager();
            }
            return _instance;
        }
    }

    private Dictionary<int, ScoreData> _roundScores = new Dictionary<int, ScoreData>();
    private Dictionary<int, ScoreData> _totalScores = new Dictionary<int, ScoreData>();

    /// <summary>
    /// Forgets every statistic, for a new match.
    /// </summary>
    public void Reset()
    {
        _roundScores.Clear();
        _totalScores.Clear();
    }

    /// <summary>
    /// Starts the round statistics from zero; the match totals stay.
    /// </summary>
    public void NewRound()
    {
        _roundScores.Clear();
    }

    /// <summary>
    /// Applies one change to the boxer's round and match statistics alike.
    /// </summary>
    public void Add(int boxerCode, Action<ScoreData> change)
    {
        change(GetRoundScoreData(boxerCode));
        change(GetTotalScoreData(boxerCode));
    }

    public ScoreData GetRoundScoreData(int boxerCode)
    {
        return Find(_roundScores, boxerCode);
    }

    public ScoreData GetTotalScoreData(int boxerCode)
    {
        return Find(_totalScores, boxerCode);
    }

    private static ScoreData Find(Dictionary<int, ScoreData> scores, int boxerCode)
    {
        ScoreData data;
        if (!scores.TryGetValue(boxerCode, out data))
        {
            data = new ScoreData();
            scores.Add(boxerCode, data);
        }
        return data;
    }
}
