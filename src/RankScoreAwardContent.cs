using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A ladder award, claimable once the highest club score reaches RankScore; it gives every
/// AwardList row in ListAwardId (a comma-separated cell).
/// </summary>
public class RankScoreAwardContent : BaseContent
{
    public int RankScore;
    public string IconPath;
    public Color EffectColor;
    public List<int> ListAwardId = new List<int>();

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        RankScore = int.Parse(rowData[2]);
        IconPath = rowData[3];
        EffectColor = ParseColor(rowData[4]);
        foreach (string id in rowData[5].Split(','))
        {
            ListAwardId.Add(int.Parse(id));
        }
    }
}
