/*
 * Contract for an object that fills itself from one row of string cells.
 */
using System.Collections.Generic;

public interface IDataContent  
{
    void FormatTxtData(List<string> rowData);
}
