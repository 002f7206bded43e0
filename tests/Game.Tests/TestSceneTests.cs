/*
 * Starts each test scene script the way --scene does: a new GameObject named after the type, with
 * the script added, then two seconds of play so its start-up code runs. Play.Fresh comes first in
 * each test, so the scene starts from an empty state. Each test then checks the keys, dialogs,
 * club or fight that the script produces.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The test scenes, each started as the start's --scene does: one new object holding the script.
/// </summary>
public class TestSceneTests
{
    private static void Start<T>() where T : MonoBehaviour
    {
        new GameObject(typeof(T).Name).AddComponent<T>();
        // Two seconds let the script's start-up and any dialog animation finish.
        Play.Run(2);
    }

    [Fact]
    public void Test1KeysShowAndHideTestDialog()
    {
        Play.Fresh();
        Start<Test1>();
        // A shows TestDialog and S hides it.
        Play.Key(KeyCode.A);
        Assert.Equal("12312sdds", MenuSetup.Text("UIRoot/TestDialog/Text"));
        Assert.True(Host.Click("UIRoot/TestDialog/Button"));
        Play.Key(KeyCode.S);
        Assert.False(MenuSetup.Shown("UIRoot/TestDialog"));

        // D hides every dialog shown.
        Play.Key(KeyCode.A);
        BaseDialog<PayMoneyTip>.Instance.Show();
        // D hides every shown dialog, including one that TestDialog did not open.
        Play.Key(KeyCode.D);
        Assert.False(MenuSetup.Shown("UIRoot/TestDialog"));
        Assert.False(MenuSetup.Shown("UIRoot/PayMoneyTip"));
        Assert.False(TestDialog.Instance.IsVisble);
    }

    [Fact]
    public void TestNewSecenBuildsAClubAndLoadsTheFight()
    {
        Play.Fresh();
        Start<TestNewSecen>();
        SaveDataManager save = SaveDataManager.Instance;
        Assert.True(save.IsCreatedClub);
        Assert.Equal("LALLA", save.CurClubName);
        Assert.Equal(UtilsTools.FindClubCreateConfigContent(3001).BoxerId, save.CurBoxerId);
        Assert.True(CompetitionManager.Instance.IsBattle);
        Assert.Equal(save.CurBoxerInfo.Name, MenuSetup.Text("UIRoot/BattleDialog/PlayerInfo/Txt_Name"));
        Assert.Equal(save.CurEnemyName, MenuSetup.Text("UIRoot/BattleDialog/EnemyInfo/Txt_Name"));
    }

    [Fact]
    public void TestBattleOffersItsButtonThatLeavesThePlayerOneHp()
    {
        Play.Fresh();
        Start<TestBattle>();
        // The IMGUI button is drawn even outside the fight scene.
        Assert.Contains("GUI Button \"0xue\"", Play.Screen);

        // In the fight scene, as it is meant to be placed.
        Start<TestNewSecen>();
        Start<TestBattle>();
        // Stops the enemy AI so that the HP read after the click reflects the button alone.
        CompetitionManager.Instance.RedState.GetComponent<EnemyAIControl>().enabled = false;
        Assert.True(Host.Click("0xue"));
        Play.Run(0.1f);
        Assert.Equal(1, CompetitionManager.Instance.BlueState.CurHp);
    }
}
