/*
 * Plays the tournament from the menu. Paying the fee in FreeRegDialog leads to MatchInfoDialog,
 * which writes the bracket to PATH_SAVE, read back with JsonManager. Matchmaking then runs in
 * MatchDialog until ReadyDialog appears, and its BtnStart starts a General fight.
 * FightPlay.MakeClub builds the club before Play.Launch, so each test enters from a fresh menu
 * with a known club.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The tournament from the menu: entry fee, the bracket saved in ChampionshipInfo.Json,
/// matchmaking, ReadyDialog and the fight.
/// </summary>
public class TournamentTests
{
    private const string FEE = "UIRoot/FreeRegDialog/Window/Content/";
    private const string READY = "UIRoot/ReadyDialog/Window/Content/";

    private static void AssertShown(string path, string text)
    {
        // Matches a whole screen line: the path, two spaces, "Text" and the quoted text.
        Assert.Contains(path + "  Text \"" + text + "\"", Play.Screen);
    }

    // From the menu to the bracket, paying the fee by coins or by video.
    private static void EnterTournament(string feeButton)
    {
        Play.Click("UIRoot/MainMenuDialog/BattleSubDialog/BtnCompetition");
        Play.Click(FEE + "Btn/" + feeButton);
    }

    [Fact]
    public void CoinFeeDrawsSavedBracketMatchmakesAndFightsAfterReady()
    {
        FightPlay.MakeClub();
        Play.Launch();
        SaveDataManager save = SaveDataManager.Instance;
        int money = save.Money;
        int energy = save.Energy;
        // Both of today's reward doubles are taken.
        save.AddRewardDoubleTime();
        save.AddRewardDoubleTime();
        save.RefreshRewardDoubleRecordTime();
        Play.Click("UIRoot/MainMenuDialog/BattleSubDialog/BtnCompetition");
        // The fee comes from the current competition cost content, and the notice text is that fee
        // formatted into text 4001003.
        int fee = UtilsTools.GetCurGeneralCompetitionCostCostContent().CostMoney;
        AssertShown(FEE + "TxtInfo", LanguageManager.Instance.GetValueToFormat(4001003, fee.ToString()));
        Play.Click(FEE + "Btn/BtnMoney");

        // The first stage: one rival on seat 2, who is the enemy.
        AssertShown("UIRoot/MatchInfoDialog/TxtStage", LanguageManager.Instance.GetValue(1027002));
        // The bracket is read from the saved file, not the screen, to show it was written at the
        // first stage.
        JsonTournamentClubinfosData bracket = JsonManager.ReadFromJosn<JsonTournamentClubinfosData>(MatchInfoDialog.PATH_SAVE);
        TournamentClubinfoData rival = Assert.Single(bracket.InfosData);
        Assert.Equal(2, rival.SeatCode);
        Assert.Equal(rival.ClubId, save.CurEnemyClubInfo.ClubId);
        string clubName = LanguageManager.Instance.GetValue(UtilsTools.FindClubContent(rival.ClubId).NameId);
        AssertShown("UIRoot/MatchInfoDialog/PlayerInfo/PlayerInfo2/TxtName", clubName);

        // After one second the search shows its exit button. Six more seconds reach ReadyDialog.
        Play.Run(1);
        Assert.Contains("UIRoot/MatchDialog/Window/BtnExit", Play.Screen);
        Play.Run(6);
        AssertShown(READY + "Red/TxtClubName", clubName);
        AssertShown(READY + "Red/TxtBoxerName", save.CurEnemyName);
        // By ReadyDialog the fee and one energy point are already taken, yet the fight has not
        // started until BtnStart.
        Assert.Equal(money - fee, save.Money);
        Assert.Equal(energy - 1, save.Energy);
        Assert.False(CompetitionManager.Instance.IsStart);

        Play.Click(READY + "BtnStart");
        Assert.Equal(CompetitionType.General, CompetitionManager.Instance.CompetionType);
        Assert.True(CompetitionManager.Instance.IsBattle);
        AssertShown("UIRoot/BattleDialog/EnemyInfo/Txt_Name", save.CurEnemyName);

        // A win moves on to the next stage, whose rivals join the saved bracket.
        FightPlay.KnockDown(FightPlay.Red, KeyCode.W);
        Play.Run(8);
        // One tournament win is counted.
        Assert.Equal(1, PlayerPrefsTools.ChampionshipNum);
        Assert.False(MenuSetup.Shown("UIRoot/BonusDialog/Window/Content/BtnDouble"));
        Play.Click("UIRoot/BonusDialog/Window/Content/BtnClose");
        Play.Click("UIRoot/ScoreBoardDialog/BtnContinue");
        // Continuing returns to the fee dialog, and paying again opens the next stage.
        Play.Click(FEE + "Btn/BtnMoney");
        AssertShown("UIRoot/MatchInfoDialog/TxtStage", LanguageManager.Instance.GetValue(1027003));
        bracket = JsonManager.ReadFromJosn<JsonTournamentClubinfosData>(MatchInfoDialog.PATH_SAVE);
        // The bracket grows to three rivals, and the earlier rival stays first.
        Assert.Equal(3, bracket.InfosData.Length);
        Assert.Equal(rival.ClubId, bracket.InfosData[0].ClubId);
        // The search may be left again.
        Play.Run(1);
        Assert.Contains("UIRoot/MatchDialog/Window/BtnExit", Play.Screen);
    }

    [Fact]
    public void VideoEntryIsFreeWhileVideoEntriesRemain()
    {
        FightPlay.MakeClub();
        // Set before the launch so the launch reads it.
        PlayerPrefsTools.SetMainNum(2);
        Play.Launch();
        int money = SaveDataManager.Instance.Money;
        int videos = PlayerPrefsTools.MacthNum;
        EnterTournament("BtnVideo");
        Assert.Equal(videos - 1, PlayerPrefsTools.MacthNum);
        // Seven seconds covers the one-plus-six-second wait to ReadyDialog, with no coins spent on
        // a video entry.
        Play.Run(7);
        Assert.Contains(READY + "BtnStart", Play.Screen);
        Assert.Equal(money, SaveDataManager.Instance.Money);
    }

    [Fact]
    public void PracticeWinsBeforeTheFirstTournamentLeaveItsBracketToBeDrawn()
    {
        FightPlay.MakeClub();
        // Two practice wins from StartMatch(0). After relaunching, the tournament still opens at
        // its first stage and writes its bracket file.
        for (int i = 0; i < 2; i++)
        {
            FightPlay.StartMatch(0);
            FightPlay.KnockDown(FightPlay.Red, KeyCode.W);
            Play.Run(8);
        }
        Play.Reset();
        Play.Launch();
        EnterTournament("BtnMoney");
        AssertShown("UIRoot/MatchInfoDialog/TxtStage", LanguageManager.Instance.GetValue(1027002));
        Assert.True(File.Exists(MatchInfoDialog.PATH_SAVE));
        Play.Run(1);
        Assert.Contains("UIRoot/MatchDialog/Window/BtnExit", Play.Screen);
    }
}
