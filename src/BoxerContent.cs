using System.Collections.Generic;

/// <summary>
/// A boxer: its English and Chinese name, icon, four properties (out of 500), price and unlock rule.
/// </summary>
public class BoxerContent : BaseContent
{
    public string Name;
    public string CnName;
    public string IconPath;
    public int Vitality;
    public int Strength;
    public int Stamina;
    public int Speed;
    public int Cost;
    public UnlockCondition UnlockCondition;
    /// <summary>
    /// The club level for UnlockCondition.ClubLv; unused otherwise.
    /// </summary>
    public int UnlockParam;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        Name = rowData[2];
        CnName = rowData[3];
        IconPath = rowData[4];
        Vitality = int.Parse(rowData[5]);
        Strength = int.Parse(rowData[6]);
        Stamina = int.Parse(rowData[7]);
        Speed = int.Parse(rowData[8]);
        Cost = int.Parse(rowData[9]);
        UnlockCondition = (UnlockCondition)int.Parse(rowData[10]);
        UnlockParam = int.Parse(rowData[11]);
    }
}
