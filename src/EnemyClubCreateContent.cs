using System.Collections.Generic;

/// <summary>
/// Makes ClubNum computer clubs with a random score in MinScore..MaxScore and level in MinLv..MaxLv
/// (upper bounds excluded, as int Random.Range). The ClubNum sum must cover the club table.
/// </summary>
public class EnemyClubCreateContent : BaseContent
{
    public int ClubNum;
    public int MinScore;
    public int MaxScore;
    public int MinLv;
    public int MaxLv;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        ClubNum = int.Parse(rowData[2]);
        MinScore = int.Parse(rowData[3]);
        MaxScore = int.Parse(rowData[4]);
        MinLv = int.Parse(rowData[5]);
        MaxLv = int.Parse(rowData[6]);
    }
}
