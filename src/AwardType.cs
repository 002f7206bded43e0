/// <summary>
/// 奖励类型
/// </summary>
public enum AwardType
{
    /// <summary>
    /// Numbering starts at 1, so a default zero value matches no award type.
    /// </summary>
    Item = 1,//道具
    Glove = 2,//手套
    Short = 3,//短裤
    Boxer = 4,//拳手
}
