using System.Collections.Generic;

/// <summary>
/// A name the enemy boxer may get.
/// </summary>
public class EnemyNameContent : BaseContent
{
    public string Name;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        Name = rowData[2];
    }
}
