/*
 * Offers a random reward, coins or energy, for watching a video ad. Each AfterShow fills the
 * localized texts, draws _rewardIndex and shows the matching amount text and icon. The in and out
 * clips play from the canvas show and hide hooks. The video button plays an ad only while one is
 * available and PlayerPrefsTools.SurpriseNum is above zero; otherwise it opens BuyTipDiaLog.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
//惊喜Dialog
public class SurprisedBonusDialog : BaseDialog<SurprisedBonusDialog>
{
    private const string ANIM_IN = "UIDialogIn";
    private const string ANIM_OUT = "UIDialogOut";
    private const string Icon_Money_New = "UISprites/Icon_Money_New";
    private const string Icon_Energy_New = "UISprites/Icon_Energy_New";

    public Button BtnClose;
    public Button BtnWatchVideos;

    public Text TxtTitle;
    public Text TxtMoney;
    public Image ImgIcon;
    public Text TxtDes;
    public Text TextBtnVideo;
    public Animation anim;
    /// <summary>
    /// Drawn in each AfterShow and read again inside the ad callback, so the reward granted is the
    /// one the dialog displayed.
    /// </summary>
    private int _rewardIndex;

    public SurprisedBonusDialog()
    {
    }

    public override void Init()
    {
        base.Init();
        anim = PanelTran.GetComponent<Animation>();
        BtnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        BtnWatchVideos = PanelTran.Find("Window/Content/BtnWatchVideos").GetComponent<Button>();
        TxtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        TxtMoney = PanelTran.Find("Window/Content/TxtMoney").GetComponent<Text>();
        ImgIcon = PanelTran.Find("Window/Content/TxtMoney/ImgIcon").GetComponent<Image>();
        TxtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        TextBtnVideo = PanelTran.Find("Window/Content/BtnWatchVideos/TxtBtn").GetComponent<Text>();
        BtnClose.onClick.AddListener(() => { OnBtnClick(BtnClose); });
        BtnWatchVideos.onClick.AddListener(() => { OnBtnClick(BtnWatchVideos); });
    }
    public override void AfterShow()
    {
        base.AfterShow();
        TxtTitle.text = LanguageManager.Instance.GetValue(4001007);
        TxtDes.text = LanguageManager.Instance.GetValue(4001008);
        TextBtnVideo.text = LanguageManager.Instance.GetValue(4001009);
        // The int overload of Random.Range excludes the upper bound, so _rewardIndex is 0 or 1 with equal
        // chance.
        _rewardIndex = UnityEngine.Random.Range(0, 2);
        // 0 shows the money text and icon, and 1 shows the energy ones. The draw above yields no
        // other value.
        if (_rewardIndex == 0)
        {
            TxtMoney.text = LanguageManager.Instance.GetValue(4001010);
            ImgIcon.sprite = UITools.LoadSprite(Icon_Money_New);
        }
        else if (_rewardIndex == 1)
        {
            TxtMoney.text = LanguageManager.Instance.GetValue(4001011);
            ImgIcon.sprite = UITools.LoadSprite(Icon_Energy_New);
        }
        AlneNorAdManager.Instance.TrackEvent("h8lqaq");

    }
    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        // The clip starts after the base hook; the out clip is played the same way in
        // CanvasHideLogic.
        anim.Play(ANIM_IN);
    }
    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        anim.Play(ANIM_OUT);
    }
    private void OnBtnClick(Button btns)
    {
        if (btns == BtnClose)
        {
            BaseDialog<SurprisedBonusDialog>.Instance.Hide();
        }
        else if (btns == BtnWatchVideos)
        {

            // Both checks must pass. With no ad ready, or with SurpriseNum at 0, the buy tip
            // dialog opens instead.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.SurpriseNum > 0)
            {
                // Each run of the callback lowers SurpriseNum by one, so 3 becomes 2. It then adds
                // the GameConfig money or energy amount chosen by _rewardIndex, queues a tip
                // showing that amount and hides this dialog.
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, (int onFinish) =>
                {
                    PlayerPrefsTools.SetSurpriseNum(PlayerPrefsTools.SurpriseNum - 1);
                    AlneNorAdManager.Instance.TrackEvent("lpjlbb");
                    if (_rewardIndex == 0)
                    {
                        SaveDataManager.Instance.AddMoney(GameConfig.SURPRISE_MONEY_COUNT);
                        // ShowGetItemTips queues the tip in TipsDialog and shows it at once only
                        // if TipsDialog is not already visible.
                        BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, GameConfig.SURPRISE_MONEY_COUNT);
                        SurprisedBonusDialog.Instance.Hide();
                    }
                    else if (_rewardIndex == 1)
                    {
                        SaveDataManager.Instance.AddEnergy(GameConfig.SURPRISE_ENGRY_COUNT);
                        BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.EnergyIconPath, UtilsTools.ItemEnergyName, GameConfig.SURPRISE_ENGRY_COUNT);
                        SurprisedBonusDialog.Instance.Hide();
                    }
                });
            }
            else
            {
                BaseDialog<BuyTipDiaLog>.Instance.Show();
            }
        }
        // Runs for both buttons after their action, including after Hide for the close button.
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
    }

}
