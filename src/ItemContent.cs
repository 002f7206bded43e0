using System.Collections.Generic;

/// <summary>
/// A countable item (1001 money, 1002 energy): name text id and icon.
/// </summary>
public class ItemContent : BaseContent
{
    public int NameId;
    public string IconPath;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        NameId = int.Parse(rowData[2]);
        IconPath = rowData[3];
    }
}
