/*
 * Drives the main menu scene end to end through the Play and MenuSetup helpers. Each test builds a
 * save state, launches scene 0, clicks dialogs by their UIRoot paths and then checks both the
 * screen dump text and the save or preference values behind it. Most tests start from
 * MenuSetup.Club, so the Tigers club with boxer 1001, 300 coins and 5 energy is the baseline that
 * the numbers below are counted from. Launch pop-ups are checked one at a time, because BackToMenu
 * reloads the scene so the next queued dialog can take the slot.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu scene as the user meets it: the launch pop-ups, the club wizard, the top bar,
/// settings, club info, sign-in, offline reward, surprise bonus and rating.
/// </summary>
public class MenuTests
{
    [Fact]
    public void LaterLaunchOnANewDayOpensTheMenuWithTheDailySignIn()
    {
        // Club leaves the day award still to come, so this launch counts as a new day and the
        // sign-in dialog opens over the menu.
        MenuSetup.Club();
        Play.Launch();

        Assert.True(MenuSetup.Shown("UIRoot/MainMenuDialog"), Play.Screen);
        Assert.Equal("Daily sign-in", MenuSetup.Text("UIRoot/ClockInDialog/Window/Content/TxtTitle"));
        Assert.Equal("100", MenuSetup.Text("UIRoot/ClockInDialog/Window/Content/Days/Day1/TxtMoney"));
        Assert.False(MenuSetup.Shown("UIRoot/OfflineRewardDialog"));
        // After the launch, today is expected to be recorded as the award day, so a second launch
        // the same day would not ask again.
        Assert.True(SaveDataManager.Instance.IsSameDayAwardDay);
    }

    [Fact]
    public void LaunchPopUpsTakeOneSlotInTheOrderOfTheChain()
    {
        // Same day, nothing pending but an hour offline: only the offline reward comes up.
        MenuSetup.Club();
        MenuSetup.NoDailyPopUps();
        // NoDailyPopUps keeps sign-in and rating from taking the slot first, so the offline reward
        // set up here is the only candidate.
        PlayerPrefsTools.SetMainNum(2);
        PlayerPrefsTools.SetGetOfflineRewardStampTime(DateTime.Now.AddHours(-1));
        Play.Launch();
        Assert.True(MenuSetup.Shown("UIRoot/OfflineRewardDialog"), Play.Screen);
        Assert.False(MenuSetup.Shown("UIRoot/ClockInDialog"));

        // Back from matches that queued the package, the rating and the interstitial: the package
        // takes the slot, then the rating, and the interstitial waits for a free slot.
        PlayerDataManager pdm = PlayerDataManager.Instance;
        // Three pop-ups are queued at once. Each BackToMenu below is one menu entry, and each
        // entry is expected to show only the first pending dialog.
        pdm.SetWinSuperPackagePopUp();
        pdm.PaddingShowEvaluation();
        pdm.SetWinInterstitial();
        BackToMenu();
        Assert.True(MenuSetup.Shown("UIRoot/SuperPackageOrAdvDialog"), Play.Screen);
        Assert.False(MenuSetup.Shown("UIRoot/OfflineRewardDialog"));
        Assert.False(MenuSetup.Shown("UIRoot/EvaluationDialog"));
        // The second entry shows the rating, and the interstitial flag is still set because a
        // dialog held the slot again.
        BackToMenu();
        Assert.False(MenuSetup.Shown("UIRoot/SuperPackageOrAdvDialog"));
        Assert.True(MenuSetup.Shown("UIRoot/EvaluationDialog"), Play.Screen);
        Assert.True(pdm.IsNeedShowInterstitialWhenWin);

        // A leased glove opens the tournament entry, which also holds the interstitial back.
        pdm.LeaseSuccess();
        BackToMenu();
        Assert.True(MenuSetup.Shown("UIRoot/FreeRegDialog"), Play.Screen);
        Assert.True(pdm.IsNeedShowInterstitialWhenWin);
        // Once the lease is used, the next entry has no dialog to show, so the interstitial flag
        // is expected to be spent.
        pdm.DoneLeaseBeUsed();
        BackToMenu();
        Assert.False(pdm.IsNeedShowInterstitialWhenWin);
        Assert.False(MenuSetup.Shown("UIRoot/FreeRegDialog"));
    }

    [Fact]
    public void WizardCreatesTheChosenClubWhenNoneExists()
    {
        // The save is emptied and the first-in flag is off, so no club exists and the launch is
        // expected to open the welcome wizard instead of the menu.
        Play.Fresh();
        PlayerPrefsTools.SetIsFirstIn(false);
        Play.Launch();
        const string w = "UIRoot/WelcomeDialog/";
        Assert.False(MenuSetup.Shown("UIRoot/MainMenuDialog"));
        Play.Click(w + "WelcomWindow/BtnStart");

        // The name is typed with spaces around it. CurClubName is later expected to be plain
        // Tigers, so the wizard is expected to trim it.
        Assert.True(Host.Type(w + "CreateClubWindow/Name/InputName", " Tigers "));
        // One press on each change button moves flag and colour from set 1 to set 2, which the
        // logo image and the saved paths then confirm.
        Play.Click(w + "CreateClubWindow/Flag/BtnChange");
        Play.Click(w + "CreateClubWindow/Color/BtnChange");
        Assert.Contains(w + "CreateClubWindow/IconClubFlag/ClubLogo  Image UISprites/Icon_Club_Flag_Logo_2", Play.Screen);
        Play.Click(w + "CreateClubWindow/BtnNext");
        // One change moves the recruit from boxer 1001 to 1002, which is shown as Leo Hart.
        Play.Click(w + "RecruitWindow/BtnChange");
        Assert.Equal("Leo Hart", MenuSetup.Text(w + "RecruitWindow/Boxer/TxtName"));
        Play.Click(w + "RecruitWindow/BtnRecruit");

        Assert.False(MenuSetup.Shown("UIRoot/WelcomeDialog"));
        Assert.Equal("300", MenuSetup.Text(MenuSetup.Top + "MoneyInfo/TxtMoney"));
        SaveDataManager save = SaveDataManager.Instance;
        Assert.True(save.IsCreatedClub);
        Assert.Equal("Tigers", save.CurClubName);
        Assert.Equal("UISprites/Icon_Club_Flag_Logo_2", save.CurClubLogoIconPath);
        Assert.Equal("UISprites/Icon_Club_Flag_Bottom_2", save.CurClubColorPath);
        Assert.Equal(1002, save.CurBoxerId);
        Assert.True(save.CurBoxerInfo.IsOwn);
    }

    [Fact]
    public void TopBarShowsMoneyEnergyCountdownAndClub()
    {
        MenuSetup.Club();
        MenuSetup.NoDailyPopUps();
        SaveDataManager save = SaveDataManager.Instance;
        // Counted from the baseline: 300 + 434 = 734 coins, and 5 - 2 = 3 energy, shown as 3/5.
        save.AddMoney(434);
        save.CutEnery(2);
        save.CurClubScore = 650;
        save.CurClubLv = 3;
        save.CurClubExp = 100;
        save.Save();
        // The recovery stamp is set 100 s back, so the countdown to the next energy point is
        // already running at launch.
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp() - 100);
        Play.Launch();

        string top = MenuSetup.Top;
        Assert.Equal("734", MenuSetup.Text(top + "MoneyInfo/TxtMoney"));
        Assert.Equal("3/5", MenuSetup.Text(top + "EnergyInfo/TxtEnergyCount"));
        // 100 s of the 600 s a point takes are behind: 08:20 is left (a second may tick by).
        Assert.Matches(@"^\+1 energy in 08:(1[89]|20)$", MenuSetup.Text(top + "EnergyInfo/TxtRecoveryTime"));
        Assert.Equal("Rank score", MenuSetup.Text(top + "ClubInfo/TxtRank"));
        Assert.Equal("650", MenuSetup.Text(top + "ClubInfo/TxtRank/Rank"));
        Assert.Equal("3", MenuSetup.Text(top + "ClubInfo/LevelBar/Level/TxtLevel"));
        Assert.Contains(top + "ClubInfo/IconClubFlag/ClubLogo  Image UISprites/Icon_Club_Flag_Logo_1", Play.Screen);
        // The fill amount is read from the Image component directly. The value 0.25 is what level
        // 3 with 100 experience is expected to give.
        Assert.Equal(0.25f, UIManager.Instance.transform.Find("MainMenuDialog/Top/ClubInfo/LevelBar/Bar").GetComponent<UnityEngine.UI.Image>().fillAmount);

        // A bought coin shows at once.
        save.AddMoney(1);
        // Money added after launch is expected to update the label without a reload.
        Assert.Equal("735", MenuSetup.Text(top + "MoneyInfo/TxtMoney"));
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicAndReloadTheMenuInTheOtherLanguage()
    {
        MenuSetup.Menu();
        const string list = "UIRoot/MainMenuOptionSubDialog/Window/Content/ContentList/";
        Play.Click(MenuSetup.Top + "BtnSetting");
        Assert.Equal("ON", MenuSetup.Text(list + "MusicSwitch/BtnSwitch/TxtSwitch"));
        Play.Click(list + "SoundSwitch/BtnSwitch");
        Play.Click(list + "MusicSwitch/BtnSwitch");
        Assert.Equal("OFF", MenuSetup.Text(list + "SoundSwitch/BtnSwitch/TxtSwitch"));
        Assert.Equal("OFF", MenuSetup.Text(list + "MusicSwitch/BtnSwitch/TxtSwitch"));
        AudioSource[] sources = SoundManager.Instance.GetComponents<AudioSource>();
        Assert.NotEmpty(sources);
        // NotEmpty comes first because Assert.All would pass on an empty array without checking
        // any source.
        Assert.All(sources, s => Assert.True(s.mute));

        // Remove-ads goes to the store, which answers unpaid: ads stay.
        Play.Click(list + "NoAD/BtnNoAD");
        Assert.False(SaveDataManager.Instance.HasNoadv);

        // The language applies on close, reloading the menu in it.
        Play.Click(list + "LanguageSwitch/BtnSwitch");
        // Before the dialog closes, the switch already reads the new language while the top bar
        // still reads English.
        Assert.Equal("简体中文", MenuSetup.Text(list + "LanguageSwitch/BtnSwitch/TxtSwitch"));
        Assert.Equal("Rank score", MenuSetup.Text(MenuSetup.Top + "ClubInfo/TxtRank"));
        Play.Click("UIRoot/MainMenuOptionSubDialog/Window/BtnClose");
        Assert.False(MenuSetup.Shown("UIRoot/MainMenuOptionSubDialog"));
        Assert.Equal("天梯分", MenuSetup.Text(MenuSetup.Top + "ClubInfo/TxtRank"));
        Assert.Equal("免费金币", MenuSetup.Text(MenuSetup.Top + "BtnVideo/TxtBtn"));
        // Both switches are expected to persist in preferences as well as muting the audio
        // sources.
        Assert.False(PlayerPrefsTools.SoundSwitchIsOn);
        Assert.False(PlayerPrefsTools.MusicSwitchIsOn);
    }

    [Fact]
    public void ClubInfoRanksTheClubsShowsTheStarAndPaysARankAwardOnce()
    {
        MenuSetup.Club();
        MenuSetup.NoDailyPopUps();
        SaveDataManager save = SaveDataManager.Instance;
        // Enemy clubs at 505, 525 ... 885: nine above the club's 720.
        for (int i = 0; i < save.EnemyClubInfos.Length; i++)
            save.EnemyClubInfos[i].Score = 505 + 20 * i;
        save.CurBoxerInfo.WinCount = 3;
        save.CurBoxerInfo.TotalCount = 4;
        save.CurClubScore = 720;
        save.UpdateHighestRankScore();
        save.Save();
        Play.Launch();
        Play.Click(MenuSetup.Top + "ClubInfo/BtnOpenClubInfo");

        const string w = "UIRoot/ClubInfoDialog/Window/Content/";
        Assert.Equal("Tigers", MenuSetup.Text(w + "ClubInfo/ClubInfo/TxtClubName"));
        // 3 wins in 4 bouts is 75%. The expected text is formatted through ToString("F1"), so it
        // matches the current culture's decimal separator.
        string rate = "3 wins, win rate " + 75f.ToString("F1") + "%";
        Assert.Equal(rate, MenuSetup.Text(w + "ClubInfo/TxtClubWinRate/WinRate"));
        Assert.Equal(rate, MenuSetup.Text(w + "ClubInfo/TxtRoleWinRate/WinRate"));
        Assert.Contains(w + "ClubInfo/ImgMask/ImgIcon  Image UISprites/Icon_Boxer_1001", Play.Screen);
        string row = MenuSetup.Item("Tigers");
        // The club is 10th because nine enemy scores, 725 up to 885, lie above 720.
        Assert.Equal("10", MenuSetup.Text(row + "/TxtRank"));
        Assert.Equal("720", MenuSetup.Text(row + "/TxtScore"));
        string rows = w + "Scroll View/Viewport/Content/ClubRankInfoItem";
        // Rows are sorted from the highest score down. Row 0 holds the top enemy at 885, and row
        // 20, the last of 21 rows, holds the lowest at 505.
        Assert.Equal("885", MenuSetup.Text(rows + "0/TxtScore"));
        Assert.Equal("505", MenuSetup.Text(rows + "20/TxtScore"));

        // 700 is reached, 800 is not.
        string awards = w + "RankGiftInfo/RankAwardItem";
        Assert.False(MenuSetup.Shown(awards + "1/BtnGet"));
        Play.Click(awards + "0/BtnGet");
        // The 700 award pays 500 coins and 2 energy, taking the club from 300 to 800 coins and
        // from 5 to 7 energy.
        Assert.Equal(800, save.Money);
        Assert.Equal(7, save.Energy);
        Assert.False(MenuSetup.Shown(awards + "0/BtnGet"));
        Assert.True(MenuSetup.Shown(awards + "0/BtnAwardInfo"));
        // A second claim made directly, past the hidden button, must pay nothing, so money stays
        // at 800.
        ClubInfoDialog.Instance.GetRankAward(1001);
        Assert.Equal(800, save.Money);

        Play.Click(awards + "1/BtnAwardInfo");
        const string info = "UIRoot/RankAwardInfoDialog/Window/Content/";
        Assert.Equal("Reach 800 rank points to claim:", MenuSetup.Text(info + "TxtDes"));
        Assert.Equal("1000", MenuSetup.Text(info + "ItemRoot/RankAwardInfoItem0/TxtName"));
        Assert.Contains(info + "ItemRoot/RankAwardInfoItem0/ImgItem  Image UISprites/Icon_Money", Play.Screen);
    }

    [Fact]
    public void DailySignInPaysTheDayTwiceAfterTheVideo()
    {
        MenuSetup.Club();
        Play.Launch();
        // Signing shows the day's 100 coins. Watching the video pays double, 200, so the total
        // goes from 300 to 500.
        Play.Click("UIRoot/ClockInDialog/Window/Content/BtnSign");
        const string tip = "UIRoot/TipsDialog/Window/Content/";
        Assert.Equal("Sign-in reward: 100 coins", MenuSetup.Text(tip + "GetItemClock/TxtDes"));
        Play.Click(tip + "GetItemClock/Btn/BtnWatchVideos");

        Assert.Equal(500, SaveDataManager.Instance.Money);
        Assert.True(PlayerDataManager.Instance.IsSigned);
        Assert.False(MenuSetup.Shown("UIRoot/ClockInDialog"));
        Assert.Equal("Daily reward: 200 coins", MenuSetup.Text(tip + "GetItemSuccess/TxtDes"));
        Assert.Equal("500", MenuSetup.Text(MenuSetup.Top + "MoneyInfo/TxtMoney"));
    }

    [Fact]
    public void OfflineRewardPaysTwiceByVideo()
    {
        MenuSetup.Club();
        MenuSetup.NoDailyPopUps();
        PlayerPrefsTools.SetMainNum(2);
        // 3900 s away: 3600 s past the free 300, a coin a minute plus 50.
        PlayerPrefsTools.SetGetOfflineRewardStampTime(DateTime.Now.AddSeconds(-3900));
        Play.Launch();
        const string w = "UIRoot/OfflineRewardDialog/Window/Content/";
        // 3600 s is 60 minutes, so 60 + 50 gives the 110 shown. The video pays twice that, 220, so
        // 300 becomes 520.
        Assert.Equal("110", MenuSetup.Text(w + "TxtMoney"));
        Play.Click(w + "BtnUI/BtnVideo");

        Assert.Equal(520, SaveDataManager.Instance.Money);
        Assert.False(MenuSetup.Shown("UIRoot/OfflineRewardDialog"));
        Assert.Equal("You got Coins x220", MenuSetup.Text("UIRoot/TipsDialog/Window/Content/GetItemSuccess/TxtDes"));
        Assert.False(PlayerDataManager.Instance.HaveOfflineReward);
    }

    [Fact]
    public void SurpriseBonusAfterAMatchPaysItsRewardByVideo()
    {
        MenuSetup.Club();
        MenuSetup.NoDailyPopUps();
        // Back from the second match: the score board sets the club gift and the match count.
        PlayerPrefs.SetInt("CLUBGIFT", 1);
        PlayerPrefs.SetInt("IsCompGuideToMain", 2);
        PlayerPrefsTools.SetSurNum(1);
        PlayerPrefsTools.SetMainNum(2);
        Play.Launch();
        const string w = "UIRoot/SurprisedBonusDialog/Window/Content/";
        string reward = MenuSetup.Text(w + "TxtMoney");
        // The reward is one of two outcomes, so the test accepts either. It then derives the
        // expected totals from the one shown: coins of 300 + 300 = 600 with energy left at 5, or
        // energy of 5 + 1 = 6 with coins left at 300.
        Assert.Contains(reward, new[] { "Coins x300", "Energy x1" });
        Play.Click(w + "BtnWatchVideos");

        SaveDataManager save = SaveDataManager.Instance;
        Assert.Equal(reward == "Coins x300" ? 600 : 300, save.Money);
        Assert.Equal(reward == "Coins x300" ? 5 : 6, save.Energy);
        Assert.False(MenuSetup.Shown("UIRoot/SurprisedBonusDialog"));
        // Taking the bonus is expected to leave the surprise counter one below
        // GET_SURPRISE_REWARD.
        Assert.Equal(GameConfig.GET_SURPRISE_REWARD - 1, PlayerPrefsTools.SurpriseNum);
    }

    [Fact]
    public void RatingSetsTheAwardFlagAndTheNextDayAsksNoMore()
    {
        MenuSetup.Club();
        // Only the day award is put behind, not the rating, so this launch shows the rating prompt
        // on its own.
        SaveDataManager.Instance.RefreshDayAwardRecordTime();
        Play.Launch();
        Assert.Equal("Rate Us", MenuSetup.Text("UIRoot/EvaluationDialog/Window/Content/TxtTitle"));
        Play.Click("UIRoot/EvaluationDialog/Window/Content/BtnYes");
        Assert.True(PlayerPrefsTools.HaveGetEvaluationAward);
        Assert.False(MenuSetup.Shown("UIRoot/EvaluationDialog"));

        MenuSetup.DayAwardYesterday();
        // Reset keeps the save, so the award flag survives. With the last award moved to
        // yesterday, the next launch is expected to bring sign-in, and no rating prompt because
        // the rating was already given.
        Play.Reset();
        Play.Launch();
        Assert.True(MenuSetup.Shown("UIRoot/ClockInDialog"), Play.Screen);
        Assert.False(MenuSetup.Shown("UIRoot/EvaluationDialog"));
    }

    private static void BackToMenu()
    {
        // Reloads the scene at index 2 and steps three seconds of frames. Each call is therefore
        // one menu entry, in which the pop-up chain picks its next dialog.
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2);
        Play.Run(3);
    }
}
