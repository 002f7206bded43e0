using System.Collections.Generic;

/// <summary>
/// A store product, bought by Id. ProductSort 1 is a coin pack and 2 an energy pack of Count, 3 the
/// no-ads offer, 0 a product not listed in the recharge shop (1001, VIP and super package). A free
/// product is got by video instead. Prices are display strings.
/// </summary>
public class AlneNorPayProductContent : BaseContent
{
    public int ProductSort;
    public bool IsFree;
    public int Count;
    public string Price;
    public string OldPrice;
    public string IconPath;
    public string ItemIconPath;
    public int TitleId;
    public string ProductDes;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        ProductSort = int.Parse(rowData[2]);
        IsFree = rowData[3] == "1";
        Count = int.Parse(rowData[4]);
        Price = rowData[5];
        OldPrice = rowData[6];
        IconPath = rowData[7];
        ItemIconPath = rowData[8];
        TitleId = int.Parse(rowData[9]);
        ProductDes = rowData[10];
    }
}
