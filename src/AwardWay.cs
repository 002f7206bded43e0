public enum AwardWay
{
    /// <summary>
    /// Starts at 1, so an uninitialised AwardWay (0) is neither Get nor Unlock.
    /// </summary>
    Get=1,//直接获取
    Unlock=2,//解锁获取
}
