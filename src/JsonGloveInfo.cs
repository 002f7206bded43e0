using System;
using System.Collections.Generic;

/// <summary>
/// Saved state of one glove: owned and unlocked.
/// </summary>
[Serializable]
public class JsonGloveInfo
{
    public int GloveId;
    public bool IsOwn;
    public bool IsUnlock;

    public JsonGloveInfo() { }

    public JsonGloveInfo(int gloveId)
    {
        GloveId = gloveId;
    }

    /// <summary>
    /// Owned first, then unlocked, then locked; by id within each.
    /// </summary>
    public class OwnUnlockCompare : IComparer<JsonGloveInfo>
    {
        public int Compare(JsonGloveInfo x, JsonGloveInfo y)
        {
            int c = Rank(x).CompareTo(Rank(y));
            return c != 0 ? c : x.GloveId.CompareTo(y.GloveId);
        }

        private static int Rank(JsonGloveInfo info)
        {
            return info.IsOwn ? 0 : (info.IsUnlock ? 1 : 2);
        }
    }
}
