using System.Collections.Generic;

/// <summary>
/// One text of the language table, in Chinese and English.
/// </summary>
public class LanguageContent : BaseContent
{
    public string Chinese;
    public string English;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        Chinese = rowData[2];
        English = rowData[3];
    }
}
