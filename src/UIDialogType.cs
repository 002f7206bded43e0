/// <summary>
/// 面板的层次类型
/// </summary>
public enum UIDialogType
{
    //主菜单
    MainMenu,
    //比赛面板
    Match,
    //准备阶段面板
    Ready,
    //战斗阶段面板
    Battle,
    //结算面板
    Settle,
    //开幕
    Curtain,
    //回合数
    Round,
    //计分器
    ScoreBoard,
    //提示
    Tips,
    //欢迎界面，（解决破圈问题）
    Welcome,
    //俱乐部信息界面
    ClubInfo,
    //暂停界面
    Pause,
    //暂停模式与复活模式的网络确定框
    MakeSure,
    /// <summary>
    /// RankAwardInfo is 13 because members count up from MainMenu at 0. Inserting one earlier
    /// renumbers every later dialog.
    /// </summary>
    RankAwardInfo,
    //全屏广告提示
    Advertisement,
    //充值/赎回码界面
    Recharge,
    //新手引导型界面
    Guide,
    //会员卡界面
    Vip,
    //超值礼包界面
    SuperPackage,
    //天天上线充值送界面
    Bonus,
    //给个好评界面
    Evaluation,
    //赎回码界面
    Redeem,
    //关于哥们
    AboutUs,
    //通知欄界面，（暂时不用）
    Inform,
    //复活界面：可通过免费，金钱，体力体验
    Resurgence,
    //复活界面：购买体力
    BuyTip,

    //僵尸模式
    Zombie,
    //复活界面：购买体力
    ResurgenceForMoney,
    //比赛界面前加时
    AddTime,

    //签到界面
    ClockIn,

    Test,

    MatchInfo,

    Set,

    FreeReg,

    SurprisedBonus,

    OfflineReward,//离线奖励界面

    LeaseItem,//限时物品广告界面

    RemoveAd,//去广告礼包界面

    SuperPackageAffimDialog,//超值礼包确认界面

    RemoveAdTip,//去广告举报提示界面

    PayMoneyTip,//金币充值弹框提示界面

    /// <summary>
    /// Last member. Dialogs added after it leave earlier values unchanged.
    /// </summary>
    PayEnergyTip,//体力充值弹框提示界面
}
