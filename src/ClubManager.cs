using System;
using System.Collections.Generic;

/// <summary>
/// Club ladder rules from ClubConfig: the score and exp a match moves, level-ups on the club-exp
/// table, and the matches the computer clubs play among themselves.
/// </summary>
public class ClubManager
{
    private static ClubManager _instance;

    /// <summary>
    /// 单例
    /// </summary>
    public static ClubManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ClubManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Settles one match on the scores before it. The winner gains BASE_WIN_SCORE; the loser loses
    /// BASE_WIN_SCORE times the deduction coefficient of its own dan (GetDeductScoreCoff). Each side
    /// gets BASE_CLUB_ADD_EXP plus the other side's score translated to exp: divided by
    /// WIN_TRANSLATE_EXP_COFF for the winner, LOSE_TRANSLATE_EXP_COFF for the loser.
    /// Example at 600 against 600: winner +8 score and 128 exp, loser -4 score and 68 exp.
    /// </summary>
    public void CalculScore(ref int winnerScore, ref int loserScore, out int winnerExp, out int loserExp)
    {
        winnerExp = ClubConfig.BASE_CLUB_ADD_EXP + loserScore / ClubConfig.WIN_TRANSLATE_EXP_COFF;
        loserExp = ClubConfig.BASE_CLUB_ADD_EXP + winnerScore / ClubConfig.LOSE_TRANSLATE_EXP_COFF;
        loserScore -= (int)(ClubConfig.BASE_WIN_SCORE * GetDeductScoreCoff(loserScore));
        winnerScore += ClubConfig.BASE_WIN_SCORE;
    }

    /// <summary>
    /// Deduction coefficient by dan: below CLUB_DAN_0_SCORE 0, then 0.5, 1 and 1.5 up to each next
    /// dan score, 2 from CLUB_DAN_3_SCORE on.
    /// </summary>
    private float GetDeductScoreCoff(int score)
    {
        if (score < ClubConfig.CLUB_DAN_0_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_0;
        if (score < ClubConfig.CLUB_DAN_1_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_0_1;
        if (score < ClubConfig.CLUB_DAN_2_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_1_2;
        if (score < ClubConfig.CLUB_DAN_3_SCORE)
            return ClubConfig.DEDUCT_SCORE_COFF_2_3;
        return ClubConfig.DEDUCT_SCORE_COFF_3;
    }

    /// <summary>
    /// Adds exp; each time exp reaches the level's UpLvExp it is spent and the level rises, up to
    /// the highest level of the club-exp table, where exp stops at that level's UpLvExp.
    /// </summary>
    public void AddClubExp(ref int exp, ref int lv, int addExp)
    {
        SaveDataManager sdm = SaveDataManager.Instance;
        exp += addExp;
        while (lv < sdm.MaxClubLv && exp >= sdm.GetClubUpLvExp(lv))
        {
            exp -= sdm.GetClubUpLvExp(lv);
            lv++;
        }
        if (lv >= sdm.MaxClubLv)
        {
            exp = Math.Min(exp, sdm.GetClubUpLvExp(lv));
        }
    }

    /// <summary>
    /// One round for the computer clubs: they are paired in random order (an odd one out sits it
    /// out) and each pair plays one match settled like the player's.
    /// </summary>
    public void SimulateClubBattle(JsonEnemyClubInfo[] clubInfos)
    {
        List<JsonEnemyClubInfo> order = new List<JsonEnemyClubInfo>();
        for (int i = 0; i < clubInfos.Length; i++)
        {
            ShareMethodTools.RandInsertToList(order, clubInfos[i]);
        }
        for (int i = 0; i + 1 < order.Count; i += 2)
        {
            SimulateBattle(order[i], order[i + 1]);
        }
    }

    /// <summary>
    /// a wins with BASE_WIN_RATE plus up to CHANGEEABLE_WIN_RATE percent, by the score gap over
    /// ±DIFFER_SCORE_CHANGE_WIN_RATE: 50% when equal, 60% when 100 or more ahead, 40% when behind.
    /// </summary>
    private void SimulateBattle(JsonEnemyClubInfo a, JsonEnemyClubInfo b)
    {
        int differ = ClubConfig.DIFFER_SCORE_CHANGE_WIN_RATE;
        int winRate = ClubConfig.BASE_WIN_RATE + ClubConfig.CHANGEEABLE_WIN_RATE * Math.Clamp(a.Score - b.Score + differ, 0, 2 * differ) / (2 * differ);
        JsonEnemyClubInfo winner = UnityEngine.Random.Range(0, 100) < winRate ? a : b;
        JsonEnemyClubInfo loser = winner == a ? b : a;
        int winnerExp;
        int loserExp;
        CalculScore(ref winner.Score, ref loser.Score, out winnerExp, out loserExp);
        AddClubExp(ref winner.CurExp, ref winner.ClubLv, winnerExp);
        AddClubExp(ref loser.CurExp, ref loser.ClubLv, loserExp);
    }
}
