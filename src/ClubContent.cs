using System.Collections.Generic;

/// <summary>
/// A computer club: name text id, logo and flag colour. Its level and score live in the save.
/// </summary>
public class ClubContent : BaseContent
{
    public int NameId;
    public string LogoIconPath;
    public string BottomColorPath;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        NameId = int.Parse(rowData[2]);
        LogoIconPath = rowData[3];
        BottomColorPath = rowData[4];
    }
}
