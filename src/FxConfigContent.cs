/*
 * Fills one effect-config row from text columns: column 0 is Id, column 2 is Path, column 3 is the
 * loop flag and column 4 is MaxCount.
 */
using System.Collections.Generic;
public class FxConfigContent : BaseContent
{
    public string Path;
    public bool IsLoop;
    public int MaxCount;
    #region Constructor and Destructor
    public FxConfigContent()
    {
    }
    #endregion

    #region Public Functions
    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        Path = rowData[2];
        // Any text other than exactly "0" turns looping on.
        IsLoop = rowData[3] != "0";
        MaxCount = int.Parse(rowData[4]);
    }
    #endregion
}
