/// <summary>
/// 商品类型
/// </summary>
public enum GoodsType
{
    /// <summary>
    /// Numbered from 1, so a zero value matches no kind of goods.
    /// </summary>
    ActiveVip = 1,//激活会员卡
    AddEnergy = 2,//增加体力值
    AddMoney = 3,//增加金币
    RemoveAdv = 4,//去广告
    ActiveZombie = 5,//激活僵尸模式
}
