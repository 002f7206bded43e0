/*
 * Runs a ten-second revive offer shown mid-bout. AfterShow pauses the battle, fills the texts,
 * starts a countdown and subscribes Update to UITimerManager; AfterHide removes that subscription.
 * The player can revive by finishing a rewarded video, which spends one of
 * PlayerPrefsTools.ResureNum, or by paying ResurgenceForMoney coins. Both routes hide the dialog,
 * restore player HP, reset the round timer and resume the battle. Closing the dialog or letting
 * the countdown run out instead ends the competition by KO and plays the KO effect at the current
 * attack position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResurgenceDialog : BaseDialog<ResurgenceDialog>
{
    const string ANIM_IN = "UIDialogIn";
    const string ANIM_OUT = "UIDialogOut";


    private Button _btnClose;

    /// <summary>
    /// Public, but Init overwrites it from the panel hierarchy, so any value set in the Inspector
    /// is replaced.
    /// </summary>
    public MultiImageButton _btnVideo;
    public MultiImageButton _btnMoney;

    private Text _txtBtnVideo;
    private Text _txtBtnMoney;

    private Text _txtInfo1;
    private Text _txtTitle;
    private Text _txtInfo2;

    /// <summary>
    /// Fill image of the countdown bar; Update sets its fillAmount to the share of LIVE_TIME that
    /// remains.
    /// </summary>
    Image TimeBar;

    Animation anim;

    /// <summary>
    /// 倒计时时间
    /// </summary>
    private const float LIVE_TIME = 10;

    //当前倒计时剩余时间
    private float _curTime;

    //buff 正常时间流动
    private float _lastFrameTime;

    /// <summary>
    /// Effect ID passed to FxControlManager whenever this dialog ends the bout by KO.
    /// </summary>
    const int KO_FX_ID = 1003;

    /// <summary>
    /// While true, Update returns early, so the countdown freezes during a video; OpenTimeCutDown
    /// resets it to false each time the dialog is shown.
    /// </summary>
    private bool _watchingVideo;

    /// <summary>
    /// Every widget is found by a fixed path under PanelTran, so a renamed or moved child makes
    /// Find return null and the following GetComponent call throw.
    /// </summary>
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
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();


        TimeBar = PanelTran.Find("Window/Content/TimeBar/Bar").GetComponent<Image>();

        anim = PanelTran.GetComponent<Animation>();

        // Each listener captures its own button and routes to a shared handler that branches on a
        // reference comparison.
        _btnClose.onClick.AddListener(delegate () { OnBtnClick(_btnClose); });
        _btnVideo.onClick.AddListener(delegate () { OnMulBtnClick(_btnVideo); });
        _btnMoney.onClick.AddListener(delegate () { OnMulBtnClick(_btnMoney); });
    }

    public override void AfterShow()
    {
        base.AfterShow();

        _txtBtnVideo.text = LanguageManager.Instance.GetValue(1017006);
        _txtBtnMoney.text = LanguageManager.Instance.GetValue(1024002);

        _txtInfo1.text = LanguageManager.Instance.GetValue(1017007);
        _txtInfo2.text = LanguageManager.Instance.GetValue(1017005);
        _txtTitle.text = LanguageManager.Instance.GetValue(1017008);

        // Battle is switched off while the offer is open; only the two revive paths switch it back
        // on.
        CompetitionManager.Instance.SwitchBattle(false);

        // Re-enabled on every show because a finished video disables the video button.
        _btnVideo.interactable = true;
        _btnMoney.interactable = true;


        // The countdown is reset before Update is subscribed, so the first tick measures from this
        // moment and not from a stale _lastFrameTime.
        OpenTimeCutDown();
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        // Video revive is offered only when an ad is ready and at least one revive remains; for
        // example, ResureNum 0 hides the button even when an ad is available.
        if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN)
            && PlayerPrefsTools.ResureNum > 0)
        {
            _btnVideo.gameObject.SetActive(true);
        }
        else
        {
            _btnVideo.gameObject.SetActive(false);
        }

        AlneNorAdManager.Instance.TrackEvent("qv7yo5", false);


    }

    private void OnMulBtnClick(MultiImageButton btn)
    {
        if (btn == _btnVideo)
        {
            // The same conditions are checked again at click time, because ad availability or the
            // stored count may have changed since AfterShow; if they fail, the click only plays
            // the sound.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN)
            && PlayerPrefsTools.ResureNum > 0)
            {
                // Set before the ad starts so that Update stops counting down; otherwise the
                // countdown could reach zero and end the bout while the video plays.
                _watchingVideo = true;
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, (int onfinish) =>
                {
                    AlneNorAdManager.Instance.TrackEvent("8o292k", false);
                    _btnVideo.interactable = false;
                    // Spends one stored revive; with ResureNum at 1 it drops to 0, and the video
                    // button stays hidden on the next show.
                    PlayerPrefsTools.SetResureNum(PlayerPrefsTools.ResureNum - 1);
                    ResurgencePlayer();
                });
            }
             
        }
        else if (btn == _btnMoney)
        {
            // Needs at least the full price; with Money 90 and a price of 100, the recharge dialog
            // opens and the countdown keeps running.
            if (SaveDataManager.Instance.Money >= PlayerDataManager.Instance.ResurgenceForMoney)
            {
                ResurgenceMoneyPlayer();
            }
            else
            {
                BaseDialog<RechargeDialog>.Instance.Show();
                BaseDialog<RechargeDialog>.Instance.SetHierarchy(true, 0);
            }
        }

        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
    }


    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }


    /// <summary>
    /// Driven by UITimerManager.UpdateDelegateEvent for as long as the dialog is shown.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (_watchingVideo)
        {
            return;
        }

        //视频播放过程不计时

        //计算真实时间
        float curTime = Time.realtimeSinceStartup;
        // Uses real time rather than Time.deltaTime, so the countdown advances even when
        // Time.timeScale is 0; each tick subtracts the real seconds elapsed since the previous
        // tick.
        float frameCost = curTime - _lastFrameTime;
        _lastFrameTime = curTime;

        //Time Cut Down
        _curTime -= frameCost;

       
            //time < 0
            if (_curTime < 0)
            {
                // TimeEnd hides the dialog and ends the bout by KO, the same outcome as the close
                // button but without the interstitial ad.
                TimeEnd();
            }

            // Example: 2.5 real seconds after showing, _curTime is 7.5 and the bar is filled to
            // 7.5 / 10 = 0.75.
            TimeBar.fillAmount = _curTime / LIVE_TIME;
        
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
        // Giving up the revive resets the time scale, shows an interstitial, logs two tracking
        // events, hides the dialog and then ends the competition by KO, using the current
        // attacker's attack type and position.
        if (btn == _btnClose)
        {
            //时间
            Time.timeScale = 1;

            //读取插屏数据
            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_FAIL);
            //插屏
            AlneNorAdManager.Instance.TrackEvent("sk10ex", false);

            AlneNorAdManager.Instance.TrackEvent("dbrv98", false);

            Debug.Log("插屏");

            BaseDialog<ResurgenceDialog>.Instance.Hide();

            CompetitionManager.Instance.KOFinishCompetition(DamageDeciderManager.Instance.CurrentAttackBoxer.CurAttackType);
            FxControlManager.Instance.PlayFx(KO_FX_ID, DamageDeciderManager.Instance.CurrentAttackPos);
        }
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
    }

 


    //复活
    void ResurgencePlayer()
    {
        //隐藏
        BaseDialog<ResurgenceDialog>.Instance.Hide();

        //血量恢复
        //血量补充
        CompetitionManager.Instance.BlueState.UpPlayerHp();

        //重置时间
        CompetitionManager.Instance.ResetTimeCount();

        //开始战斗
        CompetitionManager.Instance.SwitchBattle(true);

        // Time scale is restored last here, after the battle is switched back on, whereas the paid
        // path restores it before charging.
        Time.timeScale = 1;
    }

    void ResurgenceMoneyPlayer()
    {
        //花钱复活
        Time.timeScale = 1;
        // Charges the revive in two calls: the price is set as the competition cost with a second
        // argument of 0, and then CutCompetitionCost is called.
        PlayerDataManager.Instance.SetCompetitionCost(PlayerDataManager.Instance.ResurgenceForMoney, 0);
        PlayerDataManager.Instance.CutCompetitionCost();

        //隐藏
        BaseDialog<ResurgenceDialog>.Instance.Hide();

        //血量补充
        CompetitionManager.Instance.BlueState.UpPlayerHp();

        //重置时间
        CompetitionManager.Instance.ResetTimeCount();

        //开始战斗
        CompetitionManager.Instance.SwitchBattle(true);
    }


    /// <summary>
    /// 开始倒计时
    /// </summary>
    void OpenTimeCutDown()
    {
        //是否是视频停止态
        _watchingVideo = false;

        //先设置上一帧的时间
        _lastFrameTime = Time.realtimeSinceStartup;
        // Full countdown of LIVE_TIME seconds, which Update counts down toward zero.
        _curTime = LIVE_TIME;
    }

    void TimeEnd()
    {
        // Restores normal time scale before closing, the same first step the close button takes.
        Time.timeScale = 1;
        //关闭页面
        BaseDialog<ResurgenceDialog>.Instance.Hide();

        CompetitionManager.Instance.KOFinishCompetition(DamageDeciderManager.Instance.CurrentAttackBoxer.CurAttackType);
        FxControlManager.Instance.PlayFx(KO_FX_ID, DamageDeciderManager.Instance.CurrentAttackPos);
    }
}
