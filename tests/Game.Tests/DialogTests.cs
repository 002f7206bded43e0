using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The dialog framework as the game's own dialogs run on it.
/// </summary>
public class DialogTests
{
    private static int Rows(string screen)
    {
        return Regex.Matches(screen, @"^UIRoot/ClubInfoDialog/.*/ClubRankInfoItem\d+$", RegexOptions.Multiline).Count;
    }

    [Fact]
    public void ShowAndHideRunTheirStepsAndRowsAreGivenBackOnHide()
    {
        Play.Fresh();
        SaveDataManager.Instance.Build();
        SaveDataManager.Instance.CreateClub("Tigers", "flag", "colour", 1001);

        ClubInfoDialog.Instance.PlayAnimDialogIn();
        Play.Run(1.5f);
        string shown = Play.Screen;
        Assert.Contains("Text \"Tigers\"", shown);
        int rows = Rows(shown);
        Assert.Equal(SaveDataManager.Instance.EnemyClubInfos.Length + 1, rows);

        // The out clip's end event hides the dialog only once the clip's length has passed.
        ClubInfoDialog.Instance.PlayAnimDialogOut();
        Play.Run(0.8f);
        Assert.True(ClubInfoDialog.Instance.IsVisble);
        Play.Run(0.4f);
        Assert.False(ClubInfoDialog.Instance.IsVisble);
        Assert.DoesNotContain("ClubInfoDialog", Play.Screen);

        ClubInfoDialog.Instance.PlayAnimDialogIn();
        Play.Run(1.5f);
        Assert.Equal(rows, Rows(Play.Screen));
    }
}
