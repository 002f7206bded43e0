using System.Collections.Generic;

/// <summary>
/// What a general match costs at club scores RankRangeMin..RankRangeMax (both inclusive).
/// </summary>
public class CompetitionCostContent : BaseContent
{
    public int RankRangeMin;
    public int RankRangeMax;
    public int CostMoney;
    public int CostEnergy;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        RankRangeMin = int.Parse(rowData[2]);
        RankRangeMax = int.Parse(rowData[3]);
        CostMoney = int.Parse(rowData[4]);
        CostEnergy = int.Parse(rowData[5]);
    }
}
