using UnityEngine;
using Xunit;

/// <summary>
/// Set-up shared by the fight tests: a club as the wizard leaves it, a match loaded as the menus
/// load it, and knock-downs by the game's own punches.
/// </summary>
public static class FightPlay
{
    public static BoxerState Blue
    {
        get { return CompetitionManager.Instance.BlueState; }
    }

    public static BoxerState Red
    {
        get { return CompetitionManager.Instance.RedState; }
    }

    /// <summary>
    /// A new user whose guide is done and whose club exists, as FirstIn and the wizard leave them.
    /// </summary>
    public static void MakeClub()
    {
        Play.Fresh();
        SaveDataManager.Instance.Build();
        SaveDataManager.Instance.CreateClub("Tigers", "UISprites/Icon_Club_Flag_Logo_1", "UISprites/Icon_Club_Flag_Bottom_1", 1001);
        PlayerPrefsTools.SetIsFirstIn(false);
        PlayerPrefsTools.SetIsCompleteGuide(true);
    }

    /// <summary>
    /// Loads the fight scene as the menus do (a fee of 0 is practice) and runs until round one is
    /// on. The enemy's AI is off, so that only keys move the boxers.
    /// </summary>
    public static void StartMatch(int costMoney)
    {
        PlayerDataManager.Instance.SetCompetitionCost(costMoney, 1);
        PlayerDataManager.Instance.CalculWinMoney(costMoney);
        SaveDataManager.Instance.RandomNewEnemy(false);
        UnityEngine.SceneManagement.SceneManager.LoadScene(3);
        Play.Run(0.1f);
        // The AI thinks in Update, answers the player's commands and drops its guard later.
        EnemyAIControl ai = Red.GetComponent<EnemyAIControl>();
        ai.enabled = false;
        ai.ResponsePlayerProbability = 0;
        ai.StopAllCoroutines();
        Play.Run(1.9f);
        Assert.True(CompetitionManager.Instance.IsBattle);
    }

    /// <summary>
    /// Leaves the boxer one HP and punches it (with the other boxer's key) until it is down.
    /// </summary>
    public static void KnockDown(BoxerState boxer, KeyCode key)
    {
        boxer.CurHp = 1;
        for (int i = 0; i < 30 && boxer.CurHp > 0; i++)
        {
            Play.Key(key, 1);
        }
        Assert.Equal(0, boxer.CurHp);
    }

    /// <summary>
    /// All the exp the club has earned: the exp of the levels passed and the exp of this level.
    /// </summary>
    public static int ClubExpEarned()
    {
        SaveDataManager save = SaveDataManager.Instance;
        int exp = save.CurClubExp;
        for (int lv = 1; lv < save.CurClubLv; lv++)
        {
            exp += save.GetClubUpLvExp(lv);
        }
        return exp;
    }
}
