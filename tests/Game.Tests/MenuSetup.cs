using System;
using System.Linq;

/// <summary>
/// Set-up shared by the menu, shop and save-rule tests: a club made through the game's own calls
/// as the first launch and the wizard leave it, and look-ups in the screen dump.
/// </summary>
public static class MenuSetup
{
    public const string Top = "UIRoot/MainMenuDialog/Top/";

    /// <summary>
    /// A new user whose club "Tigers" (boxer 1001, 300 coins, 5 energy) exists and whose guide is
    /// done, not launched yet; the day award of the day is still to come, as after creation.
    /// </summary>
    public static void Club()
    {
        Play.Fresh();
        // A launch is a new process, where this static starts true.
        GameConfig.OffOne = true;
        SaveDataManager.Instance.Build();
        SaveDataManager.Instance.CreateClub("Tigers", "UISprites/Icon_Club_Flag_Logo_1", "UISprites/Icon_Club_Flag_Bottom_1", 1001);
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp());
        PlayerPrefsTools.SetIsFirstIn(false);
        PlayerPrefsTools.SetIsCompleteGuide(true);
    }

    /// <summary>Puts today's day award and rating prompt behind, so a launch brings neither.</summary>
    public static void NoDailyPopUps()
    {
        SaveDataManager.Instance.RefreshDayAwardRecordTime();
        PlayerPrefsTools.SetHaveShowEvaluation(true);
    }

    /// <summary>Club() with extra coins and no daily pop-ups, launched: the plain main menu.</summary>
    public static void Menu(int extraMoney = 0)
    {
        Club();
        NoDailyPopUps();
        SaveDataManager.Instance.AddMoney(extraMoney);
        Play.Launch();
    }

    /// <summary>Moves the last day award back to yesterday, so the next launch starts a new day.</summary>
    public static void DayAwardYesterday()
    {
        JsonSaveData data = SaveDataManager.Instance.Data;
        DateTime yesterday = SaveDataManager.Instance.Yesterday;
        data.DayAwardRecordYear = yesterday.Year;
        data.DayAwardRecordMonth = yesterday.Month;
        data.DayAwardRecordDay = yesterday.Day;
        SaveDataManager.Instance.Save();
    }

    /// <summary>The text shown at path, or null when no text is shown there.</summary>
    public static string Text(string path)
    {
        string head = path + "  Text \"";
        string line = Lines().FirstOrDefault(l => l.StartsWith(head));
        return line == null ? null : line.Substring(head.Length, line.LastIndexOf('"') - head.Length);
    }

    /// <summary>Whether the object at path is on the screen.</summary>
    public static bool Shown(string path)
    {
        return Lines().Any(l => l == path || l.StartsWith(path + "  "));
    }

    /// <summary>The path of the shop or list item whose TxtName shows name.</summary>
    public static string Item(string name)
    {
        string tail = "/TxtName  Text \"" + name + "\"";
        string line = Lines().FirstOrDefault(l => l.EndsWith(tail));
        return line == null ? null : line.Substring(0, line.Length - tail.Length);
    }

    private static string[] Lines()
    {
        return Play.Screen.Split('\n');
    }
}
