using System;
using UnityEngine;

/// <summary>
/// The game's side of the overseas SDK: rewarded videos, interstitials, natives, banner, exit ad,
/// the rating page, analytics events and in-app purchases, doing the game's part of each paid one.
/// </summary>
public class AlneNorAdManager
{
    private static AlneNorAdManager _instance;

    /// <summary>
    /// The one wrapper, made on first use.
    /// </summary>
    public static AlneNorAdManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new AlneNorAdManager();
            return _instance;
        }
    }

    /// <summary>
    /// VIP includes no ads, as does the no-ads pack and the super package.
    /// </summary>
    private bool IsAdFree
    {
        get { return SaveDataManager.Instance.IsVip || SaveDataManager.Instance.HasNoadv; }
    }

    /// <summary>
    /// Sends an analytics event token; flag goes to the SDK with it.
    /// </summary>
    public void TrackEvent(string token, bool flag = false)
    {
        AlneNorSdk.TrackEvent(token, flag);
    }

    /// <summary>
    /// Whether a rewarded video is ready for the page.
    /// </summary>
    public bool HaveVideo(string page)
    {
        return AlneNorSdk.HasVideo(page);
    }

    /// <summary>
    /// Plays a rewarded video. customVal 1: the player may close it by hand, 0: the ad network
    /// closes it. onFinish runs only when the video was watched to its end, with the SDK's state.
    /// </summary>
    public void PlayVideo(int customVal, string page, Action<int> onFinish)
    {
        AlneNorSdk.ShowVideo(customVal, page, state =>
        {
            if (state == AlneNorSdk.VIDEO_FINISHED)
                onFinish(state);
        });
    }

    /// <summary>
    /// Shows an interstitial, unless ads are removed.
    /// </summary>
    public void ShowInterstitial(string page)
    {
        if (IsAdFree)
            return;
        AlneNorSdk.ShowInterstitial(page);
        PlayerPrefsTools.SetInsShowNum(PlayerPrefsTools.InsShowNum + 1);
    }

    /// <summary>
    /// Shows a native ad in the given rectangle, unless ads are removed.
    /// </summary>
    public void ShowNative(float width, float height, float x, float y, string page)
    {
        if (!IsAdFree)
            AlneNorSdk.ShowNative(width, height, x, y, page);
    }

    /// <summary>
    /// Hides the native ad.
    /// </summary>
    public void HideNative()
    {
        AlneNorSdk.HideNative();
    }

    /// <summary>
    /// Hides the banner.
    /// </summary>
    public void HideBanner()
    {
        AlneNorSdk.HideBanner();
    }

    /// <summary>
    /// Shows the exit ad.
    /// </summary>
    public void ShowExit()
    {
        AlneNorSdk.ShowExit();
    }

    /// <summary>
    /// Opens the game's store page to rate it.
    /// </summary>
    public void ShowGoogleEvaluatePage()
    {
        AlneNorSdk.GotoMarket();
    }

    /// <summary>
    /// Buys a product from the store; only a paid answer gives the product.
    /// </summary>
    public void InPurchasing(int id)
    {
        AlneNorSdk.Purchase(id, paid =>
        {
            if (paid)
                OnPaid(id);
        });
    }

    /// <summary>
    /// The game's part of a paid product, by its ProductSort: coin and energy packs add their Count,
    /// no-ads removes ads, and 0 is VIP or, bought from SuperPackageOrAdvDialog, the super package.
    /// </summary>
    private void OnPaid(int id)
    {
        SaveDataManager save = SaveDataManager.Instance;
        AlneNorPayProductContent product = UtilsTools.FindAlneNorPayProductContent(id);
        if (product.ProductSort == (int)RechargeDialog.ProductSort.Money)
        {
            save.AddMoney(product.Count);
            BaseDialog<PayMoneyTip>.Instance.Show();
        }
        else if (product.ProductSort == (int)RechargeDialog.ProductSort.Energy)
        {
            save.AddEnergy(product.Count);
            BaseDialog<PayEnergyTip>.Instance.Show();
        }
        else if (product.ProductSort == (int)RechargeDialog.ProductSort.NoAds)
        {
            NoAdv();
        }
        else
        {
            // Only SuperPackageOrAdvDialog sets _isSuperPackage; the flag keeps its value, so a
            // purchase from the open VipDialog is VIP.
            VipDialog vipDialog = BaseDialog<VipDialog>._Instance;
            bool isVipDialogOpen = vipDialog != null && vipDialog.PanelGo != null && vipDialog.IsVisble;
            if (BaseDialog<SuperPackageOrAdvDialog>.Instance._isSuperPackage && !isVipDialogOpen)
            {
                save.BuySuperPackage();
                PlayerPrefs.SetInt("SupPackeBuy", 1);
                PlayerPrefs.SetInt("PauseLogo", 1);
                BaseDialog<SuperPackageAffimDialog>.Instance.Show();
            }
            else
            {
                save.ActivateVip();
            }
        }
    }

    private void NoAdv()
    {
        SaveDataManager.Instance.NoAdv(false);
        SaveDataManager.Instance.Save();
        PlayerPrefs.SetInt("PauseLogo", 1);
        PlayerPrefs.Save();
        BaseDialog<RemovedAdTip>.Instance.Show();
    }
}
