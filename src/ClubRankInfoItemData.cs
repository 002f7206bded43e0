using System.Collections.Generic;

/// <summary>
/// What one row of the club ranking shows, taken from the player's save or from an enemy club.
/// </summary>
public class ClubRankInfoItemData
{
    public string ClubName;
    public string LogoIconPath;
    public string ColorIconPath;
    public int Score;
    /// <summary>
    /// True only for the player's own club.
    /// </summary>
    public bool IsMyClub;

    /// <summary>
    /// The player's club as the save holds it.
    /// </summary>
    public ClubRankInfoItemData(JsonSaveData data)
    {
        ClubName = data.ClubName;
        LogoIconPath = data.ClubLogoIconPath;
        ColorIconPath = data.ClubColorPath;
        Score = data.ClubScore;
        IsMyClub = true;
    }

    /// <summary>
    /// An enemy club: name and icons from its Club table row, score from the save.
    /// </summary>
    public ClubRankInfoItemData(JsonEnemyClubInfo info)
    {
        ClubContent content = UtilsTools.FindClubContent(info.ClubId);
        ClubName = LanguageManager.Instance.GetValue(content.NameId);
        LogoIconPath = content.LogoIconPath;
        ColorIconPath = content.BottomColorPath;
        Score = info.Score;
    }

    /// <summary>
    /// Orders by score, highest first.
    /// </summary>
    public class ScoreCompare : IComparer<ClubRankInfoItemData>
    {
        public int Compare(ClubRankInfoItemData x, ClubRankInfoItemData y)
        {
            return y.Score.CompareTo(x.Score);
        }
    }
}
