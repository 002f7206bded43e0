/// <summary>
/// 解锁条件 --道具获取途径
/// </summary>
public enum UnlockCondition
{
    /// <summary>
    /// Starts at 1. UnLock here is 1, while AwardWay.Unlock is 2.
    /// </summary>
    UnLock = 1,
    ClubLv = 2,
    GiftBag = 3,
}
