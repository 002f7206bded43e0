using System.Collections.Generic;

/// <summary>
/// A pair of shorts: name text id, icon, the properties it adds (0 = none), price and unlock rule.
/// </summary>
public class ShortContent : BaseContent
{
    public int NameId;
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
        NameId = int.Parse(rowData[2]);
        IconPath = rowData[3];
        Vitality = int.Parse(rowData[4]);
        Strength = int.Parse(rowData[5]);
        Stamina = int.Parse(rowData[6]);
        Speed = int.Parse(rowData[7]);
        Cost = int.Parse(rowData[8]);
        UnlockCondition = (UnlockCondition)int.Parse(rowData[9]);
        UnlockParam = int.Parse(rowData[10]);
    }
}
