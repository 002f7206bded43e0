using System;

/// <summary>
/// Saved count of one item (1001 money, 1002 energy, ...).
/// </summary>
[Serializable]
public class JsonItemInfo
{
    public int ItemId;
    public int Count;

    public JsonItemInfo() { }

    public JsonItemInfo(int itemId)
    {
        ItemId = itemId;
    }
}
