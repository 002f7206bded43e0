// STAND-IN for the LorroFen ad/pay/platform SDK behind ILorroFenSdk: not the real SDK, no network,
// plain answers. Ads, events, phone, QQ and e-mail calls are written to the console; videos are
// always there; payments are never made; every redemption code is refused unless a test's own call
// to RegisterCode registered it; remote switches are all on.
using System;
using System.Collections.Generic;

/// <summary>
/// Stand-in for the LorroFen SDK. Redemption answers go to the callback given to the constructor.
/// </summary>
public class LorroFenSdk : ILorroFenSdk
{
    private static readonly HashSet<string> _codes = new HashSet<string>();
    private readonly Action<bool, string> _onRedeemed;

    /// <summary>
    /// onRedeemed gets each redemption answer: success, and the SDK's message.
    /// </summary>
    public LorroFenSdk(Action<bool, string> onRedeemed)
    {
        _onRedeemed = onRedeemed;
    }

    /// <summary>
    /// TEST-ONLY: registers a code that UseRedemptionCode accepts once. Nothing in src/ or start/
    /// calls it.
    /// </summary>
    public static void RegisterCode(string code)
    {
        _codes.Add(code);
    }

    public void UseRedemptionCode(string redemptionCode)
    {
        Log("redeem " + redemptionCode);
        if (_codes.Remove(redemptionCode))
            _onRedeemed(true, "");
        else
            _onRedeemed(false, "兑换码无效 / Invalid code");
    }

    public void Init() { Log("init"); }
    public void CloseAllAd() { Log("close all ads"); }
    public void CloseAd(int adType) { Log("close ad " + adType); }
    public void Pay(string productid, string productname, string productdesc, int price) { Log("pay " + productid + " unpaid"); }
    public void CheckPay() { Log("check pay"); }
    public void ShowInterstitial() { Log("interstitial"); }
    public void ShowInterstitial(string pageType, bool state) { Log("interstitial " + pageType); }
    public void ShowSpecialInterstitial(bool isShowBefore, string pageType, int adType, int customVal) { Log("special interstitial " + pageType); }
    public void ShowBanner(int anchor, string pageType) { Log("banner " + pageType); }
    public void HideBanner() { Log("hide banner"); }
    public bool HasBanner(string pageType) { return true; }
    public void ShowVideo(int customVal, string pageType) { Log("video " + pageType); }
    public bool HasVideo(string pageType) { return true; }
    public void ShowMore(string pageType) { Log("more " + pageType); }
    public bool HasMore(string pageType) { return false; }
    public bool IsTestEvn() { return false; }
    public void ShowNative(int width, int height, int x, int y, string pageType) { Log("native " + pageType); }
    public bool HasNative(string pageType) { return true; }
    public void HideNative() { Log("hide native"); }
    public bool HasInterstitialGift(string pageType) { return false; }
    public bool HasInterstitial(string pageType) { return true; }
    public void ShowGift(string pageType, int customVal) { Log("gift " + pageType); }
    public bool CheckCtrl(string key) { return false; }
    public bool CanShowSwich(string swichType) { return true; }
    public bool JudgeSwitch() { return true; }
    public bool ShowAdTip() { return false; }
    public void CallPhone(string number) { Log("call phone " + number); }
    public bool SkipQQ(string number) { Log("open QQ " + number); return true; }
    public void OpenEmail() { Log("open e-mail"); }
    public bool IncludeAd() { return false; }
    public void TrackEvent(string key) { Log("event " + key); }
    public void ShowExit() { Log("exit ad"); }
    public void ShowExit(bool state) { Log("exit ad"); }
    public bool CanShowMarket() { return true; }
    public void GotoMarket() { Log("market page"); }
    public void SetNotificationText(string title, string longTimePass, string oneDayPass) { Log("notification " + title); }
    public void SetLevel(int level) { Log("level " + level); }
    public string GetChannelName() { return "standin"; }
    public void ADEvent(int adType, string eventType, int adEvent) { Log("ad event " + adType + " " + eventType + " " + adEvent); }
    public void StartLevel(string level) { Log("start level " + level); }
    public void FailLevel(string level) { Log("fail level " + level); }
    public void FinishLevel(string level) { Log("finish level " + level); }
    public void OnPlayerLevel(int level) { Log("player level " + level); }
    public void Bonus(double coin, int trigger) { Log("bonus " + coin); }
    public void Bonus(string id, int number, double price, int trigger) { Log("bonus " + id + " x" + number); }
    public void Buy(string id, int number, double price) { Log("buy " + id + " x" + number); }
    public void Use(string id, int number, double price) { Log("use " + id + " x" + number); }
    public void OnEvent(string eventId) { Log("event " + eventId); }
    public void OnEvent(string eventId, Dictionary<string, string> dic) { Log("event " + eventId); }
    public void OnEventValue(string eventId, Dictionary<string, string> dic, int value) { Log("event " + eventId + " " + value); }

    private static void Log(string msg)
    {
        Console.WriteLine("[LorroFenSdk] " + msg);
    }
}
