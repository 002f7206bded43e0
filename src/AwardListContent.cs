using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One award: Count of the item, or the boxer/glove/short ItemId, got or unlocked as AwardWay says.
/// </summary>
public class AwardListContent : BaseContent
{
    public AwardType AwardType;
    public AwardWay AwardWay;
    public int ItemId;
    public int Count;
    public Color FrameColor;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        AwardType = (AwardType)int.Parse(rowData[2]);
        AwardWay = (AwardWay)int.Parse(rowData[3]);
        ItemId = int.Parse(rowData[4]);
        Count = int.Parse(rowData[5]);
        FrameColor = ParseColor(rowData[6]);
    }
}
