using System;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the menus rest on, through SaveDataManager, PlayerDataManager and ClubManager:
/// the save read back, energy recovery, match settlement, the computer clubs' round, sign-in
/// streak and offline reward.
/// </summary>
public class SaveRuleTests
{
    [Fact]
    public void ClubCreatedAndSavedIsReadBackWholeByAFreshLoad()
    {
        MenuSetup.Club();
        SaveDataManager save = SaveDataManager.Instance;
        save.BuyGlove(1002, 200);
        save.SetGloveForCurBoxer(1002);
        save.RandomNewEnemy();
        string before = Json(save.Data);

        Play.Reset();
        save = SaveDataManager.Instance;
        Assert.Equal(before, Json(save.Data));
        Assert.True(save.IsCreatedClub);
        Assert.Equal("Tigers", save.CurClubName);
        Assert.Equal(100, save.Money);
        Assert.Equal(1002, save.CurBoxerInfo.GloveId);
        Assert.Equal(ContentManager.Instance.DicClubContents.Count, save.EnemyClubInfos.Length);
        Assert.Equal(20, save.MaxClubLv);
    }

    [Fact]
    public void EnergyRecoversOnePointPerRecoveryTimeUpToTheCap()
    {
        MenuSetup.Club();
        SaveDataManager save = SaveDataManager.Instance;
        PlayerDataManager pdm = PlayerDataManager.Instance;
        pdm.OpenEnergyRecoveryLogic();

        // Full energy keeps the clock at now: the time spent full never counts.
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(Now() - 5000);
        Play.Run(0.1f);
        Assert.InRange(PlayerPrefsTools.LastRecoveryEnergyTimeStamp, Now() - 1, Now());

        // 1500 s at 600 s a point: two points, and the 300 s over count toward the next.
        save.CutEnery(3);
        Recover(1500);
        Assert.Equal(4, save.Energy);
        Assert.InRange(pdm.RecoveryEnergySecond, 299, 301);

        // However long away, energy stops at 5.
        save.CutEnery(4);
        Recover(6000);
        Assert.Equal(5, save.Energy);

        // A VIP recovers a point every 300 s.
        save.ActivateVip();
        save.CutEnery(3);
        Recover(650);
        Assert.Equal(4, save.Energy);
    }

    [Fact]
    public void SettledWinAndLossMoveScoreExpAndLevelAsTheClubRulesSay()
    {
        MenuSetup.Club();
        SaveDataManager save = SaveDataManager.Instance;
        save.RandomNewEnemy(1001);
        JsonEnemyClubInfo enemy = save.CurEnemyClubInfo;
        enemy.Score = 2460;
        enemy.ClubLv = 1;
        enemy.CurExp = 0;
        save.CurClubScore = 699;

        // Win: +8 to 707; exp 8 + 2460/5 = 500 climbs level 1 (200) and level 2 (300) to 3.
        // The enemy, from 2200 on, loses twice 8 and gets 8 + 699/10 = 77 exp.
        save.CompetitionSettleClubInfo(true);
        Assert.Equal(707, save.CurClubScore);
        Assert.Equal(3, save.CurClubLv);
        Assert.Equal(0, save.CurClubExp);
        Assert.Equal(2444, enemy.Score);
        Assert.Equal(77, enemy.CurExp);
        Assert.Equal(707, save.HighestRankScore);
        Assert.True(save.FindJsonRankScoreAwardInfo(1001).IsCanGet);
        Assert.False(save.FindJsonRankScoreAwardInfo(1002).IsCanGet);
        Assert.True(save.FindJsonBoxerInfo(1004).IsUnlock);
        Assert.True(save.FindJsonGloveInfo(1003).IsUnlock);

        // Loss: between 500 and 1000 the loser gives half of 8; exp 8 + 2444/10 = 252.
        // The enemy gets 8 and 8 + 707/5 = 149 exp: 226 passes its level 1.
        save.CompetitionSettleClubInfo(false);
        Assert.Equal(703, save.CurClubScore);
        Assert.Equal(252, save.CurClubExp);
        Assert.Equal(3, save.CurClubLv);
        Assert.Equal(2452, enemy.Score);
        Assert.Equal(2, enemy.ClubLv);
        Assert.Equal(26, enemy.CurExp);
        Assert.Equal(707, save.HighestRankScore);
        Assert.Equal(1, save.CurBoxerInfo.WinCount);
        Assert.Equal(2, save.CurBoxerInfo.TotalCount);

        Play.Reset();
        Assert.Equal(703, SaveDataManager.Instance.CurClubScore);
        Assert.Equal(2452, SaveDataManager.Instance.FindJsonEnemyClubInfo(1001).Score);
    }

    [Fact]
    public void LoserDeductionFollowsItsDanAndExpStopsAtTheTopLevel()
    {
        MenuSetup.Club();
        // (loser score, points lost): nothing below 500, then half, one, one and a half, two times 8.
        foreach ((int score, int lost) in new[] { (499, 0), (500, 4), (1000, 8), (1800, 12), (2200, 16) })
        {
            int winner = 600, loser = score;
            ClubManager.Instance.CalculScore(ref winner, ref loser, out _, out _);
            Assert.Equal(608, winner);
            Assert.Equal(score - lost, loser);
        }

        int exp = 0, lv = 19;
        ClubManager.Instance.AddClubExp(ref exp, ref lv, 100000);
        Assert.Equal(20, lv);
        Assert.Equal(SaveDataManager.Instance.GetClubUpLvExp(20), exp);
    }

    [Fact]
    public void ComputerClubsPlayInPairsAndTheStrongerWinsMoreOften()
    {
        MenuSetup.Club();
        // Twenty clubs at 1000: ten winners get 8 and 8 + 1000/5 exp (a level), ten losers lose 8.
        JsonEnemyClubInfo[] clubs = SaveDataManager.Instance.EnemyClubInfos;
        foreach (JsonEnemyClubInfo c in clubs)
        {
            c.Score = 1000;
            c.ClubLv = 1;
            c.CurExp = 0;
        }
        SaveDataManager.Instance.SimulateClubBattle();
        Assert.Equal(10, clubs.Count(c => c.Score == 1008 && c.ClubLv == 2 && c.CurExp == 8));
        Assert.Equal(10, clubs.Count(c => c.Score == 992 && c.ClubLv == 1 && c.CurExp == 108));

        // Of three clubs one sits out; of two, the one 200 ahead wins 60 in 100.
        JsonEnemyClubInfo[] three = { new JsonEnemyClubInfo(1, 1000), new JsonEnemyClubInfo(1, 1000), new JsonEnemyClubInfo(1, 1000) };
        ClubManager.Instance.SimulateClubBattle(three);
        Assert.Equal(1, three.Count(c => c.Score == 1000));
        int strongWins = 0;
        for (int i = 0; i < 2000; i++)
        {
            JsonEnemyClubInfo strong = new JsonEnemyClubInfo(1, 1200);
            ClubManager.Instance.SimulateClubBattle(new[] { new JsonEnemyClubInfo(1, 1000), strong });
            strongWins += strong.Score > 1200 ? 1 : 0;
        }
        Assert.InRange(strongWins, 1100, 1300);
    }

    [Fact]
    public void SignInStreakGrowsOnConsecutiveDaysRestartsAfterAGapOrDaySevenAndPaysOnce()
    {
        MenuSetup.Club();
        PlayerDataManager pdm = PlayerDataManager.Instance;
        Assert.Equal(4, Streak(3, 1));
        Assert.False(pdm.IsSigned);
        Assert.Equal(1, Streak(3, 2));
        Assert.Equal(1, Streak(7, 1));

        Streak(3, 1);
        ClockInDialog.Instance.BtnRecive();
        ClockInDialog.Instance.BtnRecive();
        Assert.Equal(300 + 250, SaveDataManager.Instance.Money);
        Assert.True(pdm.IsSigned);
        Assert.Equal(DateTime.Today, PlayerPrefsTools.LastSignDate);
    }

    [Fact]
    public void OfflineRewardCountsPastFiveMinutesCapsAt300AndEndsWithTheDailyCount()
    {
        MenuSetup.Club();
        SaveDataManager.Instance.RefreshDayAwardRecordTime();
        Assert.Equal(0, OfflineAfter(200, 2));
        Assert.Equal(110, OfflineAfter(3900, 2));
        Assert.Equal(300, OfflineAfter(20000, 2));
        Assert.Equal(0, OfflineAfter(3900, 0));

        // A new day gives the count back.
        MenuSetup.DayAwardYesterday();
        Assert.Equal(110, OfflineAfter(3900, 0));
        Assert.Equal(GameConfig.GET_OFFLING_REWARD, PlayerPrefsTools.OfflineRewardNum);
    }

    /// <summary>The offline money a later launch offers after seconds away with count left today.</summary>
    private static int OfflineAfter(int seconds, int count)
    {
        PlayerPrefsTools.SetOfflineNum(count);
        PlayerPrefsTools.SetGetOfflineRewardStampTime(DateTime.Now.AddSeconds(-seconds));
        Play.Reset();
        PlayerDataManager pdm = PlayerDataManager.Instance;
        return pdm.HaveOfflineReward ? pdm.OfflineRewardMoney : 0;
    }

    /// <summary>The streak day after a new day's sign-in, last signed daysAgo on day signNum.</summary>
    private static int Streak(int signNum, int daysAgo)
    {
        PlayerPrefs.SetInt(PlayerDataManager.SignedNum, signNum);
        PlayerPrefs.SetInt(PlayerDataManager.Signed, 1);
        PlayerPrefsTools.SetSignDate(DateTime.Today.AddDays(-daysAgo));
        PlayerDataManager.Instance.ReflashSignProcess();
        return PlayerDataManager.Instance.SignNum;
    }

    /// <summary>Puts the recovery clock seconds back and lets a frame run.</summary>
    private static void Recover(int seconds)
    {
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(Now() - seconds);
        PlayerDataManager.Instance.OpenEnergyRecoveryLogic();
        Play.Run(0.1f);
    }

    private static long Now()
    {
        return UtilsTools.GetTimeNowTimeStamp();
    }

    private static string Json(JsonSaveData data)
    {
        return JsonSerializer.Serialize(data, new JsonSerializerOptions { IncludeFields = true });
    }
}
