using System.Collections.Generic;

/// <summary>
/// Enemy property ranges for club scores RankRangeMin..RankRangeMax (both inclusive); each property
/// is drawn in its Min..Max (max excluded). Id 1000 is the guide enemy, outside every score range.
/// </summary>
public class EnemyPropertyContenet : BaseContent
{
    public int RankRangeMin;
    public int RankRangeMax;
    public int VitRangeMin;
    public int VitRangeMax;
    public int StrRanageMin;
    public int StrRangeMax;
    public int StaRangeMin;
    public int StaRangeMax;
    public int SpeRangeMin;
    public int SpeRangeMax;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        RankRangeMin = int.Parse(rowData[2]);
        RankRangeMax = int.Parse(rowData[3]);
        VitRangeMin = int.Parse(rowData[4]);
        VitRangeMax = int.Parse(rowData[5]);
        StrRanageMin = int.Parse(rowData[6]);
        StrRangeMax = int.Parse(rowData[7]);
        StaRangeMin = int.Parse(rowData[8]);
        StaRangeMax = int.Parse(rowData[9]);
        SpeRangeMin = int.Parse(rowData[10]);
        SpeRangeMax = int.Parse(rowData[11]);
    }
}
