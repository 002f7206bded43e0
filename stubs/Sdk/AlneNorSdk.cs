// STAND-IN for the overseas ad/pay/analytics SDK: not the real SDK, no network, plain answers.
// A rewarded video is always there and finishes at once; interstitials, banners, natives, the exit
// ad, the market page and analytics events are written to the console; the store answers unpaid
// unless a test's own call to SetStorePays(true) sets it to pay.
using System;

/// <summary>
/// Stand-in for the overseas ad/pay/analytics SDK. Page names tell the SDK where an ad is asked for.
/// </summary>
public static class AlneNorSdk
{
    public const string PAGE_MAIN = "main";
    public const string PAGE_HOME = "home";
    public const string PAGE_DOUBLE = "double";
    public const string PAGE_LOADING = "loading";
    public const string PAGE_PAUSE = "pause";
    public const string PAGE_SUCCESS = "success";
    public const string PAGE_FAIL = "fail";
    public const string PAGE_CLUBINFO = "clubinfo";

    /// <summary>
    /// Video state reported when the video was watched to its end.
    /// </summary>
    public const int VIDEO_FINISHED = 1;

    private static bool _storePays;

    /// <summary>
    /// TEST-ONLY: makes the store answer paid (true) or unpaid (false, the default). Nothing in src/
    /// or start/ calls it.
    /// </summary>
    public static void SetStorePays(bool pays)
    {
        _storePays = pays;
    }

    /// <summary>
    /// Starts the SDK.
    /// </summary>
    public static void Init()
    {
        Log("init");
    }

    /// <summary>
    /// Starts the store.
    /// </summary>
    public static void InitStore()
    {
        Log("store init");
    }

    /// <summary>
    /// A rewarded video is always there.
    /// </summary>
    public static bool HasVideo(string page)
    {
        return true;
    }

    /// <summary>
    /// Plays a rewarded video; it finishes at once and reports VIDEO_FINISHED.
    /// </summary>
    public static void ShowVideo(int customVal, string page, Action<int> onState)
    {
        Log("video " + customVal + " " + page);
        onState(VIDEO_FINISHED);
    }

    /// <summary>
    /// Written to the console.
    /// </summary>
    public static void ShowInterstitial(string page)
    {
        Log("interstitial " + page);
    }

    /// <summary>
    /// Written to the console.
    /// </summary>
    public static void HideBanner()
    {
        Log("hide banner");
    }

    /// <summary>
    /// Written to the console.
    /// </summary>
    public static void ShowNative(float width, float height, float x, float y, string page)
    {
        Log("native " + width + "x" + height + " at " + x + "," + y + " " + page);
    }

    /// <summary>
    /// Written to the console.
    /// </summary>
    public static void HideNative()
    {
        Log("hide native");
    }

    /// <summary>
    /// Written to the console.
    /// </summary>
    public static void ShowExit()
    {
        Log("exit ad");
    }

    /// <summary>
    /// Opens the store page to rate the game: written to the console, and the game loses focus and
    /// gets it back as the player returns.
    /// </summary>
    public static void GotoMarket()
    {
        Log("market page");
        UnityEngine.Host.Focus(false);
        UnityEngine.Host.Focus(true);
    }

    /// <summary>
    /// Written to the console.
    /// </summary>
    public static void TrackEvent(string token, bool flag)
    {
        Log("event " + token + " " + flag);
    }

    /// <summary>
    /// Buys a product; the store answers at once: unpaid (false) unless a test set it to pay.
    /// </summary>
    public static void Purchase(int productId, Action<bool> onResult)
    {
        Log("purchase " + productId + (_storePays ? " paid" : " unpaid"));
        onResult(_storePays);
    }

    private static void Log(string msg)
    {
        Console.WriteLine("[AlneNorSdk] " + msg);
    }
}
