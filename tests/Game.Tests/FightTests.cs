/*
 * Plays the game through its menus and dialogs, from the tutorial match of the first launch to
 * practice, rounds, knock-downs, pause, rewards and the lease glove. Results are checked on boxer
 * and save data and in Play.Screen, a text dump of what is shown. AssertShown looks for a dump
 * line made of an object path, two spaces, Text and the quoted text. Most tests start with
 * FightPlay.MakeClub and FightPlay.StartMatch, where a fee of 0 gives practice and 80 a
 * tournament, then press keys, run time and click paths through Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The fight played through the game: the guided first match, practice, keys and hits,
/// rounds, KO, pause, the result, and the lease glove.
/// </summary>
public class FightTests
{
    /// <summary>
    /// Expected texts come from ids through the language lookup, so these checks hold in whatever
    /// language is set.
    /// </summary>
    private static string Text(int id)
    {
        return LanguageManager.Instance.GetValue(id);
    }

    private static void AssertShown(string path, string text)
    {
        // Because of the closing quote, a shown text that only begins with the expected one does
        // not match.
        Assert.Contains(path + "  Text \"" + text + "\"", Play.Screen);
    }

    // A tutorial step: the key, then the out and in clips of the guide panel.
    private static void GuideKey(KeyCode key)
    {
        Play.Key(key, 2.5f);
    }

    [Fact]
    public void FirstLaunchTeachesEachMoveThenGuidedMatchLeadsToClubWizard()
    {
        Play.Fresh();
        // English is set before Launch so that the literal guide texts below match.
        Application.systemLanguage = SystemLanguage.English;
        Play.Launch();
        const string guide = "UIRoot/GuideDialog/Guide/Txt_Guide";
        AssertShown(guide, "Throw a straight punch!");
        // The first launch goes straight into the guided match, whose fight has not started yet.
        Assert.True(PlayerDataManager.Instance.IsGuideCompetition);
        Assert.False(CompetitionManager.Instance.IsStart);
        // Each punch prompt takes two keys (W and Q, R and E, Y and T) before the next prompt
        // shows.
        GuideKey(KeyCode.W);
        GuideKey(KeyCode.Q);
        AssertShown(guide, "Throw a hook!");
        GuideKey(KeyCode.R);
        GuideKey(KeyCode.E);
        AssertShown(guide, "Throw an uppercut!");
        GuideKey(KeyCode.Y);
        GuideKey(KeyCode.T);
        AssertShown(guide, "Raise your guard!");
        // A move other than the one asked for does not advance the tutorial.
        GuideKey(KeyCode.X);
        AssertShown(guide, "Raise your guard!");
        // The guard step wants Space held for a second and then let go.
        Host.Hold(KeyCode.Space);
        Play.Run(1);
        Host.Release(KeyCode.Space);
        Play.Run(2.5f);
        AssertShown(guide, "Dodge the attack!");
        Play.Key(KeyCode.X, 1.5f);
        AssertShown(guide, "Well done! Now beat your opponent!");
        Play.Run(2);
        AssertShown("UIRoot/BattleDialog/Txt_Round", "ROUND 1");
        Assert.True(CompetitionManager.Instance.IsBattle);

        // The guided enemy is weak: punches knock it out.
        KeyCode[] punches = { KeyCode.W, KeyCode.Q, KeyCode.Y };
        // Cycles through the three punches 0.7 seconds apart, at most 90 presses, until the match
        // ends.
        for (int i = 0; i < 90 && !CompetitionManager.Instance.IsFinish; i++)
        {
            Play.Key(punches[i % 3], 0.7f);
        }
        Assert.True(CompetitionManager.Instance.IsKoFinish && CompetitionManager.Instance.IsBlueWin);
        Play.Run(10);
        AssertShown("UIRoot/ScoreBoardDialog/Center/Txt_Result", "YOU WIN");
        // After the tutorial result, the continue button leads to the welcome dialog; the first-in
        // flag is cleared, but no club exists yet.
        Play.Click("UIRoot/ScoreBoardDialog/BtnGuideCon");
        Assert.Contains("UIRoot/WelcomeDialog/WelcomWindow/BtnStart  Button", Play.Screen);
        Assert.False(PlayerPrefsTools.IsFirstIn);
        Assert.False(SaveDataManager.Instance.IsCreatedClub);
    }

    [Fact]
    public void PracticeCostsOnlyEnergyAndMeetsANewEnemy()
    {
        FightPlay.MakeClub();
        Play.Launch();
        SaveDataManager save = SaveDataManager.Instance;
        int money = save.Money;
        int energy = save.Energy;
        // Practice takes one energy and no money.
        Play.Click("UIRoot/MainMenuDialog/BattleSubDialog/BtnPractice");
        Play.Run(1);
        Assert.Equal(CompetitionType.Practice, CompetitionManager.Instance.CompetionType);
        Assert.Equal(money, save.Money);
        Assert.Equal(energy - 1, save.Energy);
        AssertShown("UIRoot/BattleDialog/EnemyInfo/Txt_Name", save.CurEnemyName);
        // Red's maximum HP is the enemy's saved vitality, compared as an int.
        Assert.Equal(save.EnemyVit, (int)FightPlay.Red.MaxHp);
        // The enemy's AI is one for the club's rank score.
        EnemyAiContent ai = UtilsTools.FindEnemyAiContent(save.CurEnemyAiConfigId);
        Assert.InRange(save.CurClubScore, ai.RankRangeMin, ai.RankRangeMax);

        // Without energy the practice does not start.
        Play.Reset();
        save = SaveDataManager.Instance;
        save.CutEnery(save.Energy);
        Play.Launch();
        Play.Click("UIRoot/MainMenuDialog/BattleSubDialog/BtnPractice");
        // Text 1005005 is shown and the match does not start.
        Assert.Contains(Text(1005005), Play.Screen);
        Assert.False(CompetitionManager.Instance.IsStart);
    }

    [Fact]
    public void KeysPunchGuardAndDodgeAndLandingFistsHurtThroughHitBoxes()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        BoxerState blue = FightPlay.Blue;
        BoxerState red = FightPlay.Red;
        float redHp = red.CurHp;
        float stamina = blue.CurStamina;
        // One W press takes Strength times the cross coefficient off red, costs blue the cross
        // stamina and counts one hit. The enemy label shows both HP values rounded up, so 87.2 of
        // 120 reads 88/120.
        Play.Key(KeyCode.W, 1);
        Assert.Equal(redHp - blue.Strength * GameConfig.DAMAGE_CROSS_CONEFFICENT, red.CurHp, 3);
        Assert.Equal(stamina - GameConfig.ENDURANCE_CROSS_COST, blue.CurStamina);
        Assert.Equal(1, ScoreCalculManager.Instance.GetTotalScoreData(blue.BoxerCode).HitCount);
        AssertShown("UIRoot/BattleDialog/EnemyInfo/Txt_Hp", Mathf.CeilToInt(red.CurHp) + "/" + Mathf.CeilToInt(red.MaxHp));
        // The effect under FxControlManager is the hit effect.
        FxObject fx = FxControlManager.Instance.transform.GetChild(0).GetComponent<FxObject>();
        Assert.Equal(DamageDeciderManager.FX_HIT_ID, fx.ID);

        // Holding Space raises blue's guard and letting go lowers it; X puts blue into the Dodge
        // state at once.
        Host.Hold(KeyCode.Space);
        Play.Run(0.2f);
        Assert.True(blue.IsGuard);
        Host.Release(KeyCode.Space);
        Play.Run(0.2f);
        Assert.False(blue.IsGuard);
        Play.Key(KeyCode.X, 0.1f);
        Assert.Equal(MontionState.Dodge, blue.State);
        Play.Run(1);

        // A second player boxes for the enemy on U I O P J K L.
        float blueHp = blue.CurHp;
        // U is red's cross, which takes red's Strength times the cross coefficient off blue.
        Play.Key(KeyCode.U, 1);
        Assert.Equal(blueHp - red.Strength * GameConfig.DAMAGE_CROSS_CONEFFICENT, blue.CurHp, 3);

        // The AI boxer acts by itself.
        int commands = 0;
        // Every command red's InputCommond disposes is counted, and with its AI back on red must
        // issue some by itself within 20 seconds.
        red.GetComponent<InputCommond>().OnDisposeCommondEvent += c => commands++;
        red.GetComponent<EnemyAIControl>().enabled = true;
        Play.Run(20);
        Assert.True(commands > 0);
    }

    [Fact]
    public void RoundTimesOutOffersExtraTimeOnceThenScoreboardRefillsHpForNextRound()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        CompetitionManager match = CompetitionManager.Instance;
        Play.Key(KeyCode.W, 1);
        PlayerPrefsTools.SetAddTimeNum(0);
        // When the round clock runs out, the extra time dialog shows and time is paused at
        // timeScale 0.
        Play.Run(CompetitionManager.ROUND_TIME);
        Assert.Contains("UIRoot/AddTimeDialog", Play.Screen);
        Assert.Equal(0, Time.timeScale);
        // Before two menu visits the extra time is free, used up or not.
        AssertShown("UIRoot/AddTimeDialog/Window/Content/BthList/BtnVideo/TxtBtn", Text(1014006));
        // Taking the extra time resumes time and the fight, with the clock at ADD_TIME less the up
        // to 3 seconds already run.
        Play.Click("UIRoot/AddTimeDialog/Window/Content/BthList/BtnVideo");
        Assert.Equal(1, Time.timeScale);
        Assert.True(match.IsBattle);
        Assert.InRange(match.CurTime, CompetitionManager.ADD_TIME - 3, CompetitionManager.ADD_TIME);

        // The second time-out goes straight to the scoreboard.
        Play.Run(CompetitionManager.ADD_TIME + 3);
        Assert.DoesNotContain("UIRoot/AddTimeDialog", Play.Screen);
        AssertShown("UIRoot/ScoreBoardDialog/Center/Txt_Round", "ROUND 1");
        // The scoreboard shows the one punch thrown at the start of the round.
        AssertShown("UIRoot/ScoreBoardDialog/PlayerInfo/PunchesInfo/Txt_Value", "1");
        // The break gives back a share of the maximum HP.
        FightPlay.Blue.CurHp = FightPlay.Blue.MaxHp / 2;
        FightPlay.Red.CurHp = FightPlay.Red.MaxHp / 2;
        // The break refills a share of the maximum HP. With a coefficient of 0.2, a boxer with 100
        // maximum HP goes from 50 to 70.
        Play.Click("UIRoot/ScoreBoardDialog/Btn_ClickIn", 0.5f);
        Assert.Equal(2, match.CurRound);
        // Blue is refilled by RECOVERY_HP_Player and red by RECOVERY_HP_COEFFICENT, and the round
        // totals start again at 0.
        Assert.Equal(FightPlay.Blue.MaxHp * (0.5f + GameConfig.RECOVERY_HP_Player), FightPlay.Blue.CurHp, 3);
        Assert.Equal(FightPlay.Red.MaxHp * (0.5f + GameConfig.RECOVERY_HP_COEFFICENT), FightPlay.Red.CurHp, 3);
        Assert.Equal(0, ScoreCalculManager.Instance.GetRoundScoreData(FightPlay.Blue.BoxerCode).PunchCount);
        Play.Run(1.5f);
        // 1.5 seconds into round 2 the fight is held for the refill dialog. Its free button fills
        // blue's HP and resumes the fight, with the round clock near ROUND_TIME.
        Assert.False(match.IsBattle);
        Play.Click("UIRoot/ResurgenceForMoneyDialog/Window/Content/BtnFree");
        Assert.Equal(FightPlay.Blue.MaxHp, FightPlay.Blue.CurHp);
        Assert.True(match.IsBattle);
        AssertShown("UIRoot/BattleDialog/Txt_Round", "ROUND 2");
        Assert.InRange(match.CurTime, CompetitionManager.ROUND_TIME - 2, CompetitionManager.ROUND_TIME);
    }

    [Fact]
    public void RefillByVideoSpendsOneAllowanceAndShortCoinsSpendNone()
    {
        FightPlay.MakeClub();
        PlayerPrefsTools.SetMainNum(2);
        FightPlay.StartMatch(0);
        const string refill = "UIRoot/ResurgenceForMoneyDialog/Window/Content/BthList/";
        int allowance = PlayerPrefsTools.OneFullBlood;
        // Round 1 times out, the extra time is refused and the scoreboard is passed, which opens
        // the refill dialog.
        Play.Run(CompetitionManager.ROUND_TIME + 1);
        Play.Click("UIRoot/AddTimeDialog/Window/BtnClose");
        Play.Click("UIRoot/ScoreBoardDialog/Btn_ClickIn");
        Play.Click(refill + "BtnVideo");
        // The video refill spends one OneFullBlood allowance and fills blue's HP.
        Assert.Equal(allowance - 1, PlayerPrefsTools.OneFullBlood);
        Assert.Equal(FightPlay.Blue.MaxHp, FightPlay.Blue.CurHp);

        // With the second allowance gone, coins are asked; too few open the recharge.
        PlayerPrefsTools.SetTwoFullBlood(0);
        SaveDataManager.Instance.CutMoney(SaveDataManager.Instance.Money);
        Play.Run(CompetitionManager.ROUND_TIME + 3);
        Play.Click("UIRoot/ScoreBoardDialog/Btn_ClickIn");
        Play.Click(refill + "BtnMoney");
        Assert.Contains("UIRoot/RechargeDialog", Play.Screen);
        Assert.Equal(allowance - 1, PlayerPrefsTools.OneFullBlood);
    }

    [Fact]
    public void KnockedDownPlayerRevivesByVideoOrCoinsOrLosesByKo()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        BoxerState blue = FightPlay.Blue;
        const string dialog = "UIRoot/ResurgenceDialog/Window/";
        // Red's key knocks blue down, and the revive dialog pauses time.
        FightPlay.KnockDown(blue, KeyCode.U);
        AssertShown(dialog + "Content/TxtInfo1", Text(1017007));
        Assert.Equal(0, Time.timeScale);
        // A video revive fills HP and resumes time and the fight.
        Play.Click(dialog + "Content/BthList/BtnVideo");
        Assert.Equal(blue.MaxHp, blue.CurHp);
        Assert.Equal(1, Time.timeScale);
        Assert.True(CompetitionManager.Instance.IsBattle);

        // The day's video revive is spent: coins revive.
        int money = SaveDataManager.Instance.Money;
        // At the second knock-down there is no video button, and coins revive for
        // ResurgenceForMoney.
        FightPlay.KnockDown(blue, KeyCode.U);
        Assert.DoesNotContain(dialog + "Content/BthList/BtnVideo", Play.Screen);
        Play.Click(dialog + "Content/BthList/BtnMoney");
        Assert.Equal(money - PlayerDataManager.Instance.ResurgenceForMoney, SaveDataManager.Instance.Money);
        Assert.Equal(blue.MaxHp, blue.CurHp);

        // Declining is a KO loss.
        FightPlay.KnockDown(blue, KeyCode.U);
        Play.Click(dialog + "BtnClose");
        Assert.True(CompetitionManager.Instance.IsFinish && CompetitionManager.Instance.IsKoFinish);
        Assert.False(CompetitionManager.Instance.IsBlueWin);
        // Eight seconds after the KO, the scoreboard shows the losing text.
        Play.Run(8);
        AssertShown("UIRoot/ScoreBoardDialog/Center/Txt_Result", Text(1008013));
    }

    [Fact]
    public void PauseStopsTheFightSwitchesSoundAndLeavesPracticeOrSurrendersTournament()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        const string list = "UIRoot/PauseDialog/Window/Content/ContentList/";
        // This totals object is read again after each press, so it reflects later punches.
        ScoreData blue = ScoreCalculManager.Instance.GetTotalScoreData(FightPlay.Blue.BoxerCode);
        // Pause stops time, and a press made while paused throws nothing.
        Play.Click("UIRoot/BattleDialog/Btn_Pause");
        Assert.Equal(0, Time.timeScale);
        // In practice the exit button reads text 1010009.
        AssertShown(list + "ExitSwitch/BtnSwitch/TxtSwitch", Text(1010009));
        Play.Key(KeyCode.W);
        Assert.Equal(0, blue.PunchCount);
        // Both switches turn off, and their labels show text 1010007.
        Play.Click(list + "SoundSwitch/BtnSwitch");
        Play.Click(list + "MusicSwitch/BtnSwitch");
        Assert.False(PlayerPrefsTools.SoundSwitchIsOn || PlayerPrefsTools.MusicSwitchIsOn);
        AssertShown(list + "SoundSwitch/BtnSwitch/TxtSwitch", Text(1010007));
        AssertShown(list + "MusicSwitch/BtnSwitch/TxtSwitch", Text(1010007));
        Play.Click("UIRoot/PauseDialog/Window/BtnClose");
        Assert.Equal(1, Time.timeScale);
        Play.Key(KeyCode.W);
        Assert.Equal(1, blue.PunchCount);

        // Practice leaves for the menu unsettled.
        Play.Click("UIRoot/BattleDialog/Btn_Pause");
        // Leaving practice restores time and counts no match for the boxer.
        Play.Click(list + "ExitSwitch/BtnSwitch");
        Assert.Contains("UIRoot/MainMenuDialog", Play.Screen);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, SaveDataManager.Instance.CurBoxerInfo.TotalCount);

        // A tournament match is surrendered as a loss.
        int score = SaveDataManager.Instance.CurClubScore;
        // A fee of 80 makes a tournament match; its exit button reads 1010005 and asks for
        // confirmation.
        FightPlay.StartMatch(80);
        Play.Click("UIRoot/BattleDialog/Btn_Pause");
        AssertShown(list + "ExitSwitch/BtnSwitch/TxtSwitch", Text(1010005));
        Play.Click(list + "ExitSwitch/BtnSwitch");
        Play.Click("UIRoot/MakeSureDialog/Window/Content/BtnYes");
        Assert.Contains("UIRoot/MainMenuDialog", Play.Screen);
        // The surrender lowers the club score and counts one match and no win.
        Assert.True(SaveDataManager.Instance.CurClubScore < score);
        Assert.Equal(1, SaveDataManager.Instance.CurBoxerInfo.TotalCount);
        Assert.Equal(0, SaveDataManager.Instance.CurBoxerInfo.WinCount);
    }

    [Fact]
    public void KnockOutWinPaysWinMoneyDoublesByVideoAndRaisesClubThenBackToMenu()
    {
        FightPlay.MakeClub();
        SaveDataManager save = SaveDataManager.Instance;
        int money = save.Money;
        FightPlay.StartMatch(80);
        // The enemy club's score is read before the win for the exp check.
        int enemyScore = save.CurEnemyClubInfo.Score;
        int winMoney = PlayerDataManager.Instance.CompetitionWinMoney;
        // The win money is the fee times COMPETITION_MONEY_COFF, set when StartMatch calls
        // CalculWinMoney.
        Assert.Equal(80 * GameConfig.COMPETITION_MONEY_COFF, winMoney);
        FightPlay.KnockDown(FightPlay.Red, KeyCode.W);
        Assert.True(CompetitionManager.Instance.IsKoFinish && CompetitionManager.Instance.IsBlueWin);
        // A knocked-down enemy is offered no revive.
        Assert.DoesNotContain("UIRoot/ResurgenceDialog", Play.Screen);
        Play.Run(9);
        AssertShown("UIRoot/ScoreBoardDialog/Center/Txt_Result", Text(1008012));
        AssertShown("UIRoot/ScoreBoardDialog/PlayerInfo/HitInfo/Txt_Value", "1");
        // The club score is expected to be 600 plus BASE_WIN_SCORE, both on the scoreboard and in
        // the save.
        AssertShown("UIRoot/ScoreBoardDialog/ClubInfo/Content/TxtRank/Rank", (600 + ClubConfig.BASE_WIN_SCORE).ToString());
        Assert.Equal(600 + ClubConfig.BASE_WIN_SCORE, save.CurClubScore);
        // Exp is BASE_CLUB_ADD_EXP plus the enemy score divided by WIN_TRANSLATE_EXP_COFF in
        // integer division, so 650 / 100 gives 6. ClubExpEarned also adds the exp of any levels
        // gained.
        int exp = ClubConfig.BASE_CLUB_ADD_EXP + enemyScore / ClubConfig.WIN_TRANSLATE_EXP_COFF;
        Assert.Equal(exp, FightPlay.ClubExpEarned());
        Assert.Equal(1, save.CurBoxerInfo.WinCount);
        // The win money is paid at once and shown as x and the amount; the double button pays it
        // again and closes the bonus dialog.
        Assert.Equal(money + winMoney, save.Money);
        Assert.Contains("x" + winMoney, Play.Screen);
        Play.Click("UIRoot/BonusDialog/Window/Content/BtnDouble");
        Assert.Equal(money + 2 * winMoney, save.Money);
        Assert.DoesNotContain("UIRoot/BonusDialog", Play.Screen);
        Play.Click("UIRoot/ScoreBoardDialog/BtnContinue");
        Assert.Contains("UIRoot/MainMenuDialog", Play.Screen);
    }

    [Fact]
    public void LossOffersLeaseGloveByVideoForTheNextMatchOnly()
    {
        FightPlay.MakeClub();
        PlayerPrefsTools.SetMainNum(3);
        // The last lease of today.
        SaveDataManager.Instance.RefreshDayAwardRecordTime();
        PlayerPrefsTools.SetLeaseResideNum(1);
        FightPlay.StartMatch(80);
        float strength = FightPlay.Blue.Strength;
        FightPlay.KnockDown(FightPlay.Blue, KeyCode.U);
        // Declining the revive loses by KO, and 8 seconds later the lease dialog shows.
        Play.Click("UIRoot/ResurgenceDialog/Window/BtnClose", 8);
        AssertShown("UIRoot/LeaseItemDialog/Window/Content/TxtTitle", Text(1028003));
        // Every other club's score is set to 0 first, so after one round the sum is the number of
        // winners times BASE_WIN_SCORE; with 8 clubs that is 4 times.
        JsonEnemyClubInfo[] clubs = SaveDataManager.Instance.EnemyClubInfos;
        foreach (JsonEnemyClubInfo club in clubs)
        {
            club.Score = 0;
        }
        Play.Click("UIRoot/LeaseItemDialog/Window/Content/BtnWatchVideos");
        Assert.True(PlayerDataManager.Instance.EquipLeaseGlove);
        // The other clubs play one round on the way back: each winner gains the win score and,
        // below the first dan, no loser loses any.
        Assert.Equal(clubs.Length / 2 * ClubConfig.BASE_WIN_SCORE, clubs.Sum(club => club.Score));
        // Back in the menu the next tournament entry opens at once.
        Assert.Contains("UIRoot/FreeRegDialog/Window/Content/Btn/BtnMoney", Play.Screen);

        FightPlay.StartMatch(80);
        GloveContent own = UtilsTools.FindGloveContent(SaveDataManager.Instance.CurBoxerInfo.GloveId);
        GloveContent lease = UtilsTools.FindGloveContent(GameConfig.LEASE_GLOVE_ID);
        // In the next match, strength swaps the boxer's own glove strength for the lease glove's.
        Assert.Equal(strength - own.Strength + lease.Strength, FightPlay.Blue.Strength);
        // The lease is spent as it is put on: losing with it offers no other.
        Assert.Equal(0, PlayerPrefsTools.LeaseResidueNum);
        FightPlay.KnockDown(FightPlay.Blue, KeyCode.U);
        Play.Click("UIRoot/ResurgenceDialog/Window/BtnClose", 8);
        // A second loss brings no lease dialog, and the glove is off again.
        Assert.False(MenuSetup.Shown("UIRoot/LeaseItemDialog"));
        Assert.False(PlayerDataManager.Instance.EquipLeaseGlove);
        Assert.Equal(0, PlayerPrefsTools.LeaseResidueNum);
    }
}
