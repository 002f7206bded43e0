using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a config table. Column 0 is the Id and column 1 a name or comment that no code reads;
/// each subclass reads its own columns from 2 on.
/// </summary>
public class BaseContent : IDataContent
{
    public int Id;

    /// <summary>
    /// Reads the Id from column 0. int.Parse throws on an empty or non-numeric cell.
    /// </summary>
    public virtual void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
    }

    /// <summary>
    /// An opaque Color from a "RRGGBB" hex cell.
    /// </summary>
    protected static Color ParseColor(string hex)
    {
        int v = System.Convert.ToInt32(hex, 16);
        return new Color((v >> 16 & 255) / 255f, (v >> 8 & 255) / 255f, (v & 255) / 255f, 1f);
    }
}
