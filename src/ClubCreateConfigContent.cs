using System.Collections.Generic;

/// <summary>
/// One option of the club-creation wizard. MemberType says which field it offers: a flag (ids
/// 1001..), a colour (2001..) or a first boxer (3001..); the other fields are empty or 0.
/// </summary>
public class ClubCreateConfigContent : BaseContent
{
    public ClubCreateConfigMemberType MemberType;
    public string FlagPath;
    public string ColorPath;
    public int BoxerId;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        MemberType = (ClubCreateConfigMemberType)int.Parse(rowData[2]);
        FlagPath = rowData[3];
        ColorPath = rowData[4];
        BoxerId = int.Parse(rowData[5]);
    }
}
