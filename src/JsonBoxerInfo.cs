using System;
using System.Collections.Generic;

/// <summary>
/// Saved state of one boxer: owned, unlocked, record, and the glove and short it wears.
/// </summary>
[Serializable]
public class JsonBoxerInfo
{
    public int BoxerId;
    public string Name;
    public string CnName;
    public bool IsOwn;
    public bool IsUnlock;
    public int WinCount;
    public int TotalCount;
    //拳手默认穿戴的拳套与短裤
    public int GloveId = GameConfig.DEFAULT_GLOVE;
    public int ShortId = GameConfig.DEFAULT_SHORT;

    public JsonBoxerInfo() { }

    public JsonBoxerInfo(int boxerId, string name, string cnName)
    {
        BoxerId = boxerId;
        Name = name;
        CnName = cnName;
    }

    /// <summary>
    /// Best win rate first (no match counts as 0), then more wins first.
    /// </summary>
    public class WinRateCompare : IComparer<JsonBoxerInfo>
    {
        public int Compare(JsonBoxerInfo x, JsonBoxerInfo y)
        {
            int c = Rate(y).CompareTo(Rate(x));
            return c != 0 ? c : y.WinCount.CompareTo(x.WinCount);
        }

        private static float Rate(JsonBoxerInfo info)
        {
            return info.TotalCount == 0 ? 0 : (float)info.WinCount / info.TotalCount;
        }
    }

    /// <summary>
    /// Owned first, then unlocked, then locked; by id within each.
    /// </summary>
    public class OwnUnlockCompare : IComparer<JsonBoxerInfo>
    {
        public int Compare(JsonBoxerInfo x, JsonBoxerInfo y)
        {
            int c = Rank(x).CompareTo(Rank(y));
            return c != 0 ? c : x.BoxerId.CompareTo(y.BoxerId);
        }

        private static int Rank(JsonBoxerInfo info)
        {
            return info.IsOwn ? 0 : (info.IsUnlock ? 1 : 2);
        }
    }
}
