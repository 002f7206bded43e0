using System.Collections.Generic;

/// <summary>
/// Covers ads, payment, analytics and platform calls. pageType is the scene name, and the level and
/// event calls mirror IStat with the same names.
/// </summary>
public interface ILorroFenSdk
{
    //初始化sdk
    void Init();

    //隐藏banner和插屏
    void CloseAllAd();

    //关闭指定广告
    void CloseAd(int adType);

    //支付
    void Pay(string productid, string productname, string productdesc, int price);

    //购买结果记账检查
    void CheckPay();

    //使用兑换码兑换
    void UseRedemptionCode(string redemptionCode);

    /// <summary>
    /// 测试用接口----安卓目前有问题
    /// </summary>
    void ShowInterstitial();

    //插屏广告
    //pageType:场景名称
    //state:插屏广告开启状态
    void ShowInterstitial(string pageType, bool state);

    //特殊插屏广告处理
    //isShowBefore 是否优先展示定制化插屏
    //pageType:场景名称
    //addType:展示插屏的类型(adTypeNormal ，adTypeCustom 默认普通插屏)
    //customVal:亲友提示值
    void ShowSpecialInterstitial(bool isShowBefore, string pageType, int adType, int customVal);

    /// <summary>
    /// Banner广告
    /// </summary>
    /// <param name="anchor">0为左上 1为右上</param>
    void ShowBanner(int anchor, string pageType);
    /// <summary>
    /// Unlike ShowBanner and HasBanner, this takes no pageType.
    /// </summary>
    void HideBanner();
    /// <summary>
    /// Each Has query takes the same pageType string as its matching Show call.
    /// </summary>
    bool HasBanner(string pageType);

    //视频广告接口
    void ShowVideo(int customVal, string pageType);  //customVal 1可手动关闭  0按穿山甲关闭
    /// <summary>
    /// ShowVideo documents only the customVal values 1 and 0.
    /// </summary>
    bool HasVideo(string pageType);

    //弹出全屏广告 其他类型的广告关闭后触发此广告
    void ShowMore(string pageType);
    bool HasMore(string pageType);

    //获取游戏环境
    bool IsTestEvn();

    //自渲染广告
    //width 为LinearLayout宽 高同理
    //x y坐标
    void ShowNative(int width, int height, int x, int y, string pageType);
    bool HasNative(string pageType);  //是否有广告
    void HideNative();

    //是否有插屏和插屏礼包
    bool HasInterstitialGift(string pageType);
    bool HasInterstitial(string pageType);
    //支持单独提高插屏和插屏礼包
    void ShowGift(string pageType, int customVal);

    //全屏礼包单独控制
    bool CheckCtrl(string key);

    bool CanShowSwich(string swichType);

    //开关状态
    bool JudgeSwitch();

    //广告全屏提示
    bool ShowAdTip();

    //调用电话
    void CallPhone(string number);

    //跳转qq
    bool SkipQQ(string number);

    //调用邮件
    void OpenEmail();

    //是否已经显示过广
    bool IncludeAd();

    //事件统计
    void TrackEvent(string key);

    //退出游戏广告
    void ShowExit();
    void ShowExit(bool state);

    //检查市场配置
    bool CanShowMarket();
    //跳转市场评分
    void GotoMarket();

    //Notification
    void SetNotificationText(string title, string longTimePass, string oneDayPass);

    //掉级统计广告
    void SetLevel(int level);

    //获取渠道名称
    string GetChannelName();
    /// <summary>
    /// adType is an int here, as in CloseAd and ShowSpecialInterstitial.
    /// </summary>
    void ADEvent(int adType, string eventType, int adEvent);


    // 开始游戏中的关卡
    void StartLevel(string level);
    //关卡失败
    void FailLevel(string level);
    //关卡成功
    void FinishLevel(string level);

    //统计平均流失用户等级
    void OnPlayerLevel(int level);

    //----虚拟币购买时-------------
    //游戏充值获得虚拟，给用户增加虚拟
    void Bonus(double coin, int trigger);
    //使用游戏内金币购买虚拟货币或道具-(物品ID、购买数量、虚拟币单价)，购买增加虚拟
    void Bonus(string id, int number, double price, int trigger);
    //使用虚拟货币购买道具或服务-(物品ID、购买数量、虚拟币单价)，购买增加虚拟
    void Buy(string id, int number, double price);
    //消耗虚拟-(物品ID、购买数量、虚拟币单价)
    void Use(string id, int number, double price);

    //自定义统计
    void OnEvent(string eventId);
    void OnEvent(string eventId, Dictionary<string, string> dic);
    /// <summary>
    /// Takes the same arguments as the two-argument OnEvent plus an integer value.
    /// </summary>
    void OnEventValue(string eventId, Dictionary<string, string> dic, int value);
}
