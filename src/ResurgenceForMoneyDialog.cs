/*
 * Offers a health refill between rounds and is reached through OpenReturn, which stores a callback
 * and shows the dialog. AfterShow pauses the battle, starts a five-second countdown driven by
 * UITimerManager, and picks which button to show from the counters in PlayerPrefsTools: a free
 * refill, a rewarded video or a coin payment. Every exit path, including the close button, hides
 * the dialog and calls InvokeReturnHandle, which runs the stored callback once and then clears it.
 * The OneTime and TwoTime preference flags decide which counter a refill spends. Running out of
 * time does not close this dialog; it only reveals the close button and the arrows.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResurgenceForMoneyDialog : BaseDialog<ResurgenceForMoneyDialog>
{
    const string ANIM_IN = "UIDialogIn";
    const string ANIM_OUT = "UIDialogOut";


    private Button _btnClose;

    /// <summary>
    /// Public, but Init overwrites it from the panel hierarchy.
    /// </summary>
    public MultiImageButton _btnVideo;
    public MultiImageButton _btnMoney;
    public MultiImageButton _btnFree;

    /// <summary>
    /// Arrow hint object, shown together with the close button once the countdown reaches zero and
    /// hidden while time remains.
    /// </summary>
    private GameObject Arrows;

    private Text _txtBtnFree;
    private Text _txtBtnVideo;
    private Text _txtBtnMoney;

    private Text _txtInfo1;
    private Text _txtTitle;
    private Text _txtInfo2;
    private Text _txtInfo3;

    Animation anim;

    Image TimeBar;

    /// <summary>
    /// 倒计时时间
    /// </summary>
    private const float LIVE_TIME = 5;

    private const int DelTime = 5;

    //当前倒计时剩余时间
    private float _curTime;

    //buff 正常时间流动
    private float _lastFrameTime;

    //是否正在观看视频
    private bool _watchingVideo;

    /// <summary>
    /// Set when a coin purchase goes through; like _watchingVideo it freezes Update, and
    /// OpenTimeCutDown clears it on the next show.
    /// </summary>
    private bool _buyshop;

    const int KO_FX_ID = 1003;

    //对战完回血的回调
    private Action _returnBlood;

    private float gapTime;
    private float temp;

    public override void Init()
    {
        base.Init();

        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();

        _btnVideo = PanelTran.Find("Window/Content/BthList/BtnVideo").GetComponent<MultiImageButton>();
        _btnMoney = PanelTran.Find("Window/Content/BthList/BtnMoney").GetComponent<MultiImageButton>();

        _txtBtnVideo = PanelTran.Find("Window/Content/BthList/BtnVideo/TxtBtn").GetComponent<Text>();
        _txtBtnMoney = PanelTran.Find("Window/Content/BthList/BtnMoney/TxtBtn").GetComponent<Text>();

        _txtInfo1 = PanelTran.Find("Window/Content/TxtInfo1").GetComponent<Text>();
        _txtInfo2 = PanelTran.Find("Window/Content/TxtInfo2").GetComponent<Text>();
        _txtInfo3 = PanelTran.Find("Window/Content/TxtInfo3").GetComponent<Text>();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();

        TimeBar = PanelTran.Find("Window/Content/TimeBar/Bar").GetComponent<Image>();

        _btnFree = PanelTran.Find("Window/Content/BtnFree").GetComponent<MultiImageButton>();
        _txtBtnFree = PanelTran.Find("Window/Content/BtnFree/TxtBtn").GetComponent<Text>();

        Arrows = PanelTran.Find("Window/Arrows").gameObject;


        anim = PanelTran.GetComponent<Animation>();

        _btnClose.onClick.AddListener(delegate () { OnBtnClick(_btnClose); });
        _btnVideo.onClick.AddListener(delegate () { OnMulBtnClick(_btnVideo); });
        _btnMoney.onClick.AddListener(delegate () { OnMulBtnClick(_btnMoney); });
        _btnFree.onClick.AddListener(delegate () { OnMulBtnClick(_btnFree); });
    }

    /// <summary>
    /// The handle is stored before Show so that whichever button ends the dialog has a callback to
    /// run; calling this again before that happens replaces the earlier handle.
    /// </summary>
    public void OpenReturn(Action handle)
    {
        _returnBlood = handle;
        Show();
    }

    public override void AfterShow()
    {
        base.AfterShow();

        // TxtInfo2 is hidden and never filled in this dialog.
        _txtInfo2.gameObject.SetActive(false);
        _txtBtnVideo.text = LanguageManager.Instance.GetValue(1024006);

        _txtInfo1.text = LanguageManager.Instance.GetValue(1024007);
        _txtTitle.text = LanguageManager.Instance.GetValue(1024005);

        _txtBtnFree.text = LanguageManager.Instance.GetValue(1024008);

        CompetitionManager.Instance.SwitchBattle(false);

        // Countdown and freeze flags are reset before Update is subscribed, so the first tick
        // measures from this moment.
        OpenTimeCutDown();
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        // This is only a first choice: the branches below set the video button again, and in the
        // last branch it is shown even when no ad is ready, in which case clicking it opens
        // BuyTipDiaLog.
        if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
        {
            _btnVideo.gameObject.SetActive(true);
        }
        else
        {
            _btnVideo.gameObject.SetActive(false);
        }

        // Until MainNum reaches 2, only the free refill is shown; returning here skips hiding
        // Arrows and the two tracking events, and Update then toggles Arrows according to the
        // countdown.
        if (PlayerPrefsTools.MainNum < 2)
        {
            //直接回血
            _btnVideo.gameObject.SetActive(false);
            _btnMoney.gameObject.SetActive(false);
            _btnFree.gameObject.SetActive(true);
            return;
        }
        else
        {
            // Coin payment is forced when OneFullBlood is used up during the first round, or when
            // TwoFullBlood is used up; otherwise the video is offered. Example: OneFullBlood 1
            // with TwoFullBlood 0 shows the coin button, while OneFullBlood 1 with TwoFullBlood 2
            // shows the video button.
            if (PlayerPrefsTools.OneFullBlood <= 0 && PlayerPrefsTools.IsFirstRound)
            {
                _btnVideo.gameObject.SetActive(false);
                _btnMoney.gameObject.SetActive(true);
            }
            else if (PlayerPrefsTools.TwoFullBlood <= 0)
            {
                _btnVideo.gameObject.SetActive(false);
                _btnMoney.gameObject.SetActive(true);
            }
            else
            {
                _btnVideo.gameObject.SetActive(true);
                _btnMoney.gameObject.SetActive(false);
            }

            _btnFree.gameObject.SetActive(false);
            Arrows.SetActive(false);
            AlneNorAdManager.Instance.TrackEvent("whdse0", false);

            AlneNorAdManager.Instance.TrackEvent("sg3nv2", false);
        }
    }

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }


    private void OnMulBtnClick(MultiImageButton btn)
    {
        if (btn == _btnVideo)
        {
            // The callback spends the allowance of the round that just ended.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                // Freezes the countdown while the ad plays; it stays true until the next
                // OpenTimeCutDown.
                _watchingVideo = true;
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, (int onfinish) =>
                {
                    Time.timeScale = 1;
                    // Sets the One preference to 1 and saves it at once, which the coin and free
                    // paths do as well.
                    PlayerPrefs.SetInt("One", 1);
                    PlayerPrefs.Save();
                    BaseDialog<ResurgenceForMoneyDialog>.Instance.Hide();
                    // OneTime is checked first, so if both flags are 1, only OneTime is cleared
                    // and only OneFullBlood is decremented; if neither flag is set, no counter
                    // changes.
                    if (PlayerPrefs.GetInt("OneTime") == 1)
                    {
                        AlneNorAdManager.Instance.TrackEvent("xbq6ca", false);
                        PlayerPrefs.SetInt("OneTime", 0);
                        PlayerPrefs.Save();
                        PlayerPrefsTools.SetOneFullBlood(PlayerPrefsTools.OneFullBlood - 1);
                    }
                    else if (PlayerPrefs.GetInt("TwoTime") == 1)
                    {
                        AlneNorAdManager.Instance.TrackEvent("ma50lw", false);
                        PlayerPrefs.SetInt("TwoTime", 0);
                        PlayerPrefs.Save();
                        PlayerPrefsTools.SetTwoFullBlood(PlayerPrefsTools.TwoFullBlood - 1);
                    }
                    // Runs after Hide has been called, so the caller's continuation starts with
                    // the dialog already closing.
                    InvokeReturnHandle();
                });
            }
            else
            {
                // With no ad ready, BuyTipDiaLog is shown instead, and this dialog's countdown
                // keeps running.
                BaseDialog<BuyTipDiaLog>.Instance.Show();
            }
        }
        else if (btn == _btnMoney)
        {
            // Short of coins, the recharge dialog opens and nothing is spent.
            if (SaveDataManager.Instance.Money >= PlayerDataManager.Instance.ResurgenceForMoney)
            {
                // This path always decrements OneFullBlood whichever flag is set, and the flag
                // checks below only clear OneTime or TwoTime without touching the counters.
                PlayerPrefsTools.SetOneFullBlood(PlayerPrefsTools.OneFullBlood - 1);
                Time.timeScale = 1;
                PlayerPrefs.SetInt("One", 1);
                PlayerPrefs.Save();
                // Stops Update from counting down once the purchase has gone through.
                _buyshop = true;

                // Charges ResurgenceForMoney in two calls: the price is set as the competition
                // cost, and then CutCompetitionCost is called.
                PlayerDataManager.Instance.SetCompetitionCost(PlayerDataManager.Instance.ResurgenceForMoney, 0);
                PlayerDataManager.Instance.CutCompetitionCost();

                //隐藏
                BaseDialog<ResurgenceForMoneyDialog>.Instance.Hide();

                if (PlayerPrefs.GetInt("OneTime") == 1)
                {
                    PlayerPrefs.SetInt("OneTime", 0);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("TwoTime") == 1)
                {
                    PlayerPrefs.SetInt("TwoTime", 0);
                    PlayerPrefs.Save();
                }
                InvokeReturnHandle();
            }
            else
            {
                // Opens the recharge dialog and sets its hierarchy with SetHierarchy(true, 0);
                // this dialog stays open with its countdown running.
                BaseDialog<RechargeDialog>.Instance.Show();
                BaseDialog<RechargeDialog>.Instance.SetHierarchy(true, 0);
            }

        }
        else if (btn == _btnFree)
        {
            //直接回血
            Time.timeScale = 1;
            PlayerPrefs.SetInt("One", 1);
            PlayerPrefs.Save();
            BaseDialog<ResurgenceForMoneyDialog>.Instance.Hide();
            // Same flag handling as the video callback, without its tracking event.
            if (PlayerPrefs.GetInt("OneTime") == 1)
            {
                PlayerPrefs.SetInt("OneTime", 0);
                PlayerPrefs.Save();
                PlayerPrefsTools.SetOneFullBlood(PlayerPrefsTools.OneFullBlood - 1);
            }
            else if (PlayerPrefs.GetInt("TwoTime") == 1)
            {
                PlayerPrefs.SetInt("TwoTime", 0);
                PlayerPrefs.Save();
                PlayerPrefsTools.SetTwoFullBlood(PlayerPrefsTools.TwoFullBlood - 1);
            }
            //回血

            InvokeReturnHandle();

        }

        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
    }


    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
    }

    /// <summary>
    /// 按钮点击回调方法
    /// </summary>
    /// <param name="btn">被点击的按钮</param>
    void OnBtnClick(Button btn)
    {
        // Closing also invokes the stored callback, so the caller continues even when no refill
        // path was taken; unlike those paths, closing leaves the One preference and the counters
        // unchanged.
        if (btn == _btnClose)
        {
            //时间
            Time.timeScale = 1;
            BaseDialog<ResurgenceForMoneyDialog>.Instance.Hide();

            InvokeReturnHandle();
        }
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
    }

    /// <summary>
    /// 计时器 Update
    /// </summary>
    public override void Update()
    {
        base.Update();

        // Either a playing video or a completed purchase holds the countdown where it is.
        if (_watchingVideo)
        {
            return;
        }

        if (_buyshop)
        {
            return;
        }

        //计算真实时间
        float curTime = Time.realtimeSinceStartup;
        // Real time is used, so the countdown keeps running even at Time.timeScale 0.
        float frameCost = curTime - _lastFrameTime;
        _lastFrameTime = curTime;

        ////Time Cut Down
        _curTime -= frameCost;

        

        // At zero or below, the close button and arrows appear; while time remains they stay
        // hidden, so the player must wait the full LIVE_TIME before declining.
        if (_curTime <= 0)
        {
            _btnClose.gameObject.SetActive(true);
            Arrows.SetActive(true);
        }
        else
        {
            _btnClose.gameObject.SetActive(false);
            Arrows.SetActive(false);
        }

        // Clamped so the label never shows a negative number and the bar stops at empty.
        if (_curTime < 0)
        {
            _curTime = 0;
        }

        // F0 rounds to whole seconds: with 3.6 seconds left the label reads 4 and the bar fill is
        // 3.6 / 5 = 0.72.
        _txtInfo3.text = _curTime.ToString("F0");
        TimeBar.fillAmount = _curTime / LIVE_TIME;
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    void OpenTimeCutDown()
    {
        //是否是视频停止态
        _watchingVideo = false;

        _buyshop = false;

        //先设置上一帧的时间
        _lastFrameTime = Time.realtimeSinceStartup;
        _curTime = LIVE_TIME;
    }

    /// <summary>
    /// Restores the time scale and hides the dialog without running the stored callback.
    /// </summary>
    void TimeEnd()
    {
        Time.timeScale = 1;
        //关闭页面

        BaseDialog<ResurgenceForMoneyDialog>.Instance.Hide();
    }

    private void InvokeReturnHandle()
    {
        // The field is cleared after the call, so a later exit path, such as a second click, finds
        // null and runs nothing.
        if (_returnBlood != null)
        {
            _returnBlood();
        }
        _returnBlood = null;
    }
}
