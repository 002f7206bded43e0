/*
 * Fills one day-config row from text columns, parsing column 0 into Id, column 2 into DAYS and
 * column 3 into MONEY; non-numeric text makes int.Parse throw.
 */
using System.Collections.Generic;
public class DayInfoConfigContent : BaseContent
{
    public int ITEMID;
    public int DAYS;
    public int MONEY;
    #region Constructor and Destructor
    public DayInfoConfigContent()
    {
    }
    #endregion

    #region Public Functions
    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        DAYS = int.Parse(rowData[2]);
        MONEY = int.Parse(rowData[3]);
    }
    #endregion
}
