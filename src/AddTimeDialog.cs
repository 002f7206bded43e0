/*
 * Offers the player extra competition time, with a ten-second real-time countdown before the match
 * is ended. AfterShow stops the battle through CompetitionManager, resets the countdown,
 * subscribes Update to the UI timer and picks which buttons show; AfterHide unsubscribes it. Every
 * exit path sets Time.timeScale to 1 and hides the dialog. Paying money, finishing a rewarded
 * video or, for early players, a plain click calls AddTimeCount and resumes the battle, while
 * close or timeout calls CountDownOver. Opening the recharge dialog or starting a video freezes
 * the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddTimeDialog : BaseDialog<AddTimeDialog>
{
    private const string ANIM_NAME_REDUCE_TIME = "ReduceTime";
    Button _btnClose;
    public MultiImageButton _btnVideo;
    public MultiImageButton _btnMoney;
    Text _txtBtnVideo;
    Text _txtBtnMoney;
    Text _txtInfo1;
    Text _txtTitle;
    Text _txtInfo2;

    Image TimeBar;


    /// <summary>
    /// Countdown length in seconds, and also the divisor for the bar: a _curTime of 10 gives a full
    /// bar and 5 gives half.
    /// </summary>
    const float LIVE_TIME = 10;

    /// <summary>
    /// Seconds left, reset to LIVE_TIME on show and reduced in Update.
    /// </summary>
    float _curTime;

    private Animation anim;

    /// <summary>
    /// Real time of the previous Update, used to measure elapsed time independently of
    /// Time.timeScale.
    /// </summary>
    private float _lastFrameTime;

    /// <summary>
    /// While set, Update skips the countdown. It is set when a video starts and cleared only by
    /// OpenTimeCutDown on the next show.
    /// </summary>
    bool _watchingVideo;

    /// <summary>
    /// Same freeze as _watchingVideo, set when the player lacks money and the recharge dialog
    /// opens.
    /// </summary>
    bool _buyShop;

    public AddTimeDialog()
    {
    }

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
        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnMoney.onClick.AddListener(() => OnMulBtnClick(_btnMoney));
        _btnVideo.onClick.AddListener(() => OnMulBtnClick(_btnVideo));
    }

    public override void AfterShow()
    {
        base.AfterShow();
        _txtTitle.text = LanguageManager.Instance.GetValue(1025001);
        _txtInfo1.text = LanguageManager.Instance.GetValue(1025003);
        _txtInfo2.text = LanguageManager.Instance.GetValue(1025004);
        // Stops the battle while the dialog is up; each exit path either turns it back on or ends
        // the countdown.
        CompetitionManager.Instance.SwitchBattle(false);
        _btnVideo.interactable = true;
        OpenTimeCutDown();
        // Update is driven by the UI timer's event, and only between AfterShow and AfterHide.
        UITimerManager.Instance.UpdateDelegateEvent += Update;
        
        // From two main sessions on, the video button only appears when an ad is ready and the
        // player still has add-time uses left.
        if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.AddTimeNum > 0)
        {
            _btnVideo.gameObject.SetActive(true);
        }
        else
        {
            _btnVideo.gameObject.SetActive(false);
        }
        
        AlneNorAdManager.Instance.TrackEvent("pea9rv", false);

        // Before two main sessions the money button is hidden and the video button is shown with a
        // different label; its click then grants time with no ad.
        if (PlayerPrefsTools.MainNum < 2)
        {
            _btnVideo.gameObject.SetActive(true);
            _btnMoney.gameObject.SetActive(false);
            _txtBtnVideo.text = LanguageManager.Instance.GetValue(1014006);
        }
        else
        {
            _btnMoney.gameObject.SetActive(true);
            _txtBtnVideo.text = LanguageManager.Instance.GetValue(1025002);
        }
    }

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    private void OnMulBtnClick(MultiImageButton btn)
    {
        if (btn == _btnMoney)
        {
            Debug.Log("玩家所持金钱" + SaveDataManager.Instance.Money);
            // Example: with 500 money and an AddTimeForMoney of 200, the time is bought. With 100,
            // the recharge dialog opens instead, and the countdown stays frozen for the rest of
            // this showing.
            if (SaveDataManager.Instance.Money >= PlayerDataManager.Instance.AddTimeForMoney)
            {
                AddTimeClick();
            }
            else
            {
                _buyShop = true;
                RechargeDialog.Instance.Show();
                RechargeDialog.Instance.SetHierarchy(true,0);
            }
        }
        else if (btn == _btnVideo)
        {
            // Mirrors AfterShow: below two main sessions, the video button grants time directly
            // without an ad.
            if (PlayerPrefsTools.MainNum < 2)
            {
                Time.timeScale = 1;
                AddTimeDialog.Instance.Hide();
                CompetitionManager.Instance.IsFirstRunOut = true;
                CompetitionManager.Instance.AddTimeCount();
                CompetitionManager.Instance.SwitchBattle(true);
            }
            else
            {
                // Rechecked at click time, since the ad or the remaining uses may have changed
                // since AfterShow. If either check fails, only the click sound plays.
                if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.AddTimeNum > 0)
                {
                    _watchingVideo = true;
                    // The completion callback spends one add-time use, then hides the dialog and
                    // resumes the battle with added time; its argument is not read.
                    AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, ((onFinish) =>
                    {
                        PlayerPrefsTools.SetAddTimeNum(PlayerPrefsTools.AddTimeNum - 1);
                        AlneNorAdManager.Instance.TrackEvent("gsq7n9", false);
                        Time.timeScale = 1;
                        CompetitionManager.Instance.IsFirstRunOut = true;
                        AddTimeDialog.Instance.Hide();
                        CompetitionManager.Instance.AddTimeCount();
                        CompetitionManager.Instance.SwitchBattle(true);
                    }));
                }
            }
        }

        // The click sound plays for both buttons, whichever branch ran.
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            Time.timeScale = 1;
            CompetitionManager.Instance.IsFirstRunOut = true;
            AddTimeDialog.Instance.Hide();
            // Closing ends the match the same way the timeout does in TimeEnd.
            CompetitionManager.Instance.CountDownOver();
        }

        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
    }

    private void AddTimeClick()
    {
        Time.timeScale = 1;
        // The add-time price is set as the competition cost before CutCompetitionCost is called.
        PlayerDataManager.Instance.SetCompetitionCost(PlayerDataManager.Instance.AddTimeForMoney, 0);
        PlayerDataManager.Instance.CutCompetitionCost();
        AddTimeDialog.Instance.Hide();
        CompetitionManager.Instance.IsFirstRunOut = true;
        CompetitionManager.Instance.AddTimeCount();
        CompetitionManager.Instance.SwitchBattle(true);
    }

    private void OpenTimeCutDown()
    {
        _watchingVideo = false;
        _buyShop = false;
        // Resetting the reference time here keeps the first delta from including the time since
        // the dialog was last open.
        _lastFrameTime = Time.realtimeSinceStartup;
        _curTime = LIVE_TIME;
    }

    void TimeEnd()
    {
        Time.timeScale = 1;
        CompetitionManager.Instance.IsFirstRunOut = true;
        AddTimeDialog.Instance.Hide();
        CompetitionManager.Instance.CountDownOver();
    }

    public override void Update()
    {
        base.Update();

        // Both flags stop the countdown entirely, and the bar is not redrawn while either is set.
        if (_watchingVideo)
        {
            return;
        }

        if (_buyShop)
        {
            return;
        }
        
        // realtimeSinceStartup keeps advancing when Time.timeScale is 0, so the countdown runs
        // even with the game paused. Example: 4 real seconds after show, _curTime is 6 and the bar
        // fill is 0.6.
        var now = Time.realtimeSinceStartup;
        var delta = now - _lastFrameTime;
        _lastFrameTime = now;
        
        _curTime -= delta;
        // Once _curTime drops below zero, TimeEnd hides the dialog and ends the match.
        if (_curTime < 0)
        {
            TimeEnd();
        }

        TimeBar.fillAmount = _curTime / LIVE_TIME;
    }
}
