using System;
using System.Collections.Generic;

/// <summary>
/// Saved state of one pair of shorts: owned and unlocked.
/// </summary>
[Serializable]
public class JsonShortInfo
{
    public int ShortId;
    public bool IsOwn;
    public bool IsUnlock;

    public JsonShortInfo() { }

    public JsonShortInfo(int shortId)
    {
        ShortId = shortId;
    }

    /// <summary>
    /// Owned first, then by id.
    /// </summary>
    public class OwnCompare : IComparer<JsonShortInfo>
    {
        public int Compare(JsonShortInfo x, JsonShortInfo y)
        {
            int c = y.IsOwn.CompareTo(x.IsOwn);
            return c != 0 ? c : x.ShortId.CompareTo(y.ShortId);
        }
    }
}
