using System.Collections.Generic;

/// <summary>
/// A club level and the exp it needs to reach the next one. The highest Level is the max level.
/// </summary>
public class ClubExpContent : BaseContent
{
    public int Level;
    public int UpLvExp;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        Level = int.Parse(rowData[2]);
        UpLvExp = int.Parse(rowData[3]);
    }
}
