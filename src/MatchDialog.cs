/*
 * Runs the matchmaking wait screen in two stages, driven by Update, which AfterShow hooks into
 * UITimerManager's per-frame event and AfterHide unhooks. In stage One, the elapsed time counts up
 * for an mm:ss display while a random 3–5 second countdown runs down. When the countdown passes
 * zero, the exit button is hidden, the progress bar appears and the competition scene starts
 * loading. In stage Two, the bar mirrors the loader's progress; once loading completes, the loader
 * goes to ReadyDialog, the main menu and this dialog hide, and ReadyDialog is shown. Stage None
 * leaves Update doing only its timer increments.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SceneMoudle;

public class MatchDialog : BaseDialog<MatchDialog>
{
    /// <summary>
    /// Bounds passed to UnityEngine.Random.Range in AfterShow. With float arguments, the drawn
    /// match time lies between 3 and 5 seconds inclusive.
    /// </summary>
    private const float MATCH_TIME_MIN = 3;//随机时间范围小
    private const float MATCH_TIME_MAX = 5;//随机时间范围大
    private const string ANIM_NAME_IN = "UI_Match_In";//动画名字
    private const string ANIM_NAME_OUT = "UI_Match_Out";//动画名字

    public enum Stage//分为两个阶段，一是查找期，二是读取游戏界面和场景阶段
    {
        None,
        One,
        Two,
    };//当前阶段

    private Text _txtTitle;
    private Text _txtLoading;
    private Text _txtExpectedTime;//预计等待时间
    private MultiImageButton _btnExit;//退出按钮

    private Text _txtBtnExit;

    //进度条
    private Image _imgProcess;
    //背景条
    private Image _imgProcessBottom;

    private float _curWaitTime;//当前等待时间
    private float _curMatchTime;//随机等待时间
    private SceneLoader _loaderGmeplay;
    private FilledHorizontalImgBar _filledHorizontalImg;
    private Stage _stage = Stage.One;//当前阶段

    private Animation _anim;

    public bool isplay;//判断是否是符合状态从备战界面跳到主界面时播放广告

    public override void Init()
    {
        _txtTitle = PanelTran.Find("Window/TxtTitle").GetComponent<Text>();
        _txtExpectedTime = PanelTran.Find("Window/ImgCircle/TxtExpectedTime").GetComponent<Text>();
        _txtLoading = PanelTran.Find("Window/ImgCircle/TxtLoad").GetComponent<Text>();
        _btnExit = PanelTran.Find("Window/BtnExit").GetComponent<MultiImageButton>();
        _txtBtnExit = PanelTran.Find("Window/BtnExit/TxtBtn").GetComponent<Text>();
        _imgProcess = PanelTran.Find("Window/ImgProc").GetComponent<Image>();
        _imgProcessBottom = PanelTran.Find("Window/ImgBottom").GetComponent<Image>();
        // The background image's width is passed as the bar's full width.
        _filledHorizontalImg = new FilledHorizontalImgBar(_imgProcess, _imgProcessBottom.rectTransform.sizeDelta.x);
        _anim = PanelTran.GetComponent<Animation>();
        _btnExit.onClick.AddListener(() => { OnMultiBtnClick(_btnExit); });
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        _anim.Play(ANIM_NAME_IN);
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        _anim.Play(ANIM_NAME_OUT);
    }

    public override void AfterShow()
    {
        base.AfterShow();

        PlayerPrefsTools.SetChampionshipRivalHadShow(true);

        // Both timers are reset on every show, so reopening the dialog restarts the clock from
        // 00:00 and draws a new match time.
        _curWaitTime = 0;
        _curMatchTime = UnityEngine.Random.Range(MATCH_TIME_MIN, MATCH_TIME_MAX);
        _imgProcessBottom.gameObject.SetActive(false);
        _imgProcess.gameObject.SetActive(false);
        _btnExit.gameObject.SetActive(true);
        //设置文本
        _txtTitle.text = LanguageManager.Instance.GetValue(1002001);
        _txtLoading.text = LanguageManager.Instance.GetValue(1002002);
        _txtBtnExit.text = LanguageManager.Instance.GetValue(1002004);
        //开启逻辑函数
        UITimerManager.Instance.UpdateDelegateEvent += Update;
        _stage = Stage.One;
        // Sends one tracking event for tournament entry counts 1 to 4. Any other count sends
        // nothing.
        switch (PlayerPrefsTools.InTournamentNum)
        {
            case 1:
                AlneNorAdManager.Instance.TrackEvent("hz22xo",true);
                break;
            case 2:
                AlneNorAdManager.Instance.TrackEvent("5on1z3",true);
                break;
            case 3:
                AlneNorAdManager.Instance.TrackEvent("x9xbu8",true);
                break;
            case 4:
                AlneNorAdManager.Instance.TrackEvent("fkw2yf",true);
                break;
        }


    }
    public override void Update()
    {
        //减少时间
        _curWaitTime += Time.deltaTime;
        // _curWaitTime counts up only for display, while _curMatchTime counts down to decide when
        // the search ends.
        _curMatchTime -= Time.deltaTime;

        if (_stage == Stage.One)
        {
            //文本显示预计时间
            _txtExpectedTime.text = LanguageManager.Instance.GetValue(1002003) + "  " + FormatTime();
        }
        switch (_stage)
        {
            case Stage.One:
                //随机到值
                if (_curMatchTime < 0)
                {
                    _txtExpectedTime.text = LanguageManager.Instance.GetValue(1002005);
                    //设置读取界面文本
                    _txtLoading.text = LanguageManager.Instance.GetValue(1002006);
                    // The exit button is hidden here, so once the scene load starts the player can
                    // no longer back out through OnMultiBtnClick.
                    _btnExit.gameObject.SetActive(false);
                    isplay = true;
                    _imgProcessBottom.gameObject.SetActive(true);
                    _imgProcess.gameObject.SetActive(true);
                    _filledHorizontalImg.SetFillAmount(0);
                    // The loader returned here is polled every frame in stage Two and later handed
                    // to ReadyDialog.BindLoader.
                    _loaderGmeplay = SceneManager.Instance.LoadSceneWithOutLoadingScene((int)SceneType.Competition);
                    _stage = Stage.Two;
                }
                break;
            case Stage.Two:
                _filledHorizontalImg.SetFillAmount(_loaderGmeplay.CurProcess);
                if (_loaderGmeplay.IsLoadComplete)//加载完毕才真正开始
                {
                    //显示准备面板
                    ReadyDialog.Instance.BindLoader(_loaderGmeplay);
                    MainMenuDialog.Instance.ShowCameraReady();
                    MainMenuDialog.Instance.Hide();
                    // When BtnMoney is 1, the flag is cleared and saved before the competition
                    // cost is deducted. The cost is therefore taken at most once each time the
                    // flag is set.
                    if(PlayerPrefs.GetInt("BtnMoney") == 1)
                    {
                        PlayerPrefs.SetInt("BtnMoney", 0);
                        PlayerPrefs.Save();
                        PlayerDataManager.Instance.CutCompetitionCost();
                    }
                    Hide();
                    ReadyDialog.Instance.Show();
                    // Moving to None keeps this block from running again on later frames.
                    _stage = Stage.None;
                }
                break;
        }
    }

    /// <summary>
    /// Formats the elapsed seconds as zero-padded mm:ss. The cast truncates first: 75.4 s gives min
    /// 1 and sec 15, so "01:15", and 605 s gives "10:05". Minutes are not capped, so 6000 s gives
    /// "100:00".
    /// </summary>
    private string FormatTime()
    {
        int min = (int)_curWaitTime / 60;
        int sec = (int)_curWaitTime % 60;

        string timeStr = string.Empty;
        if (min == 0)
        {
            timeStr += "00:";
        }
        else if (min < 10)
        {
            timeStr += ("0" + min + ":");
        }
        else
        {
            timeStr += (min + ":");
        }
        if (sec < 10)
        {
            timeStr += "0" + sec;
        }
        else
        {
            timeStr += sec;
        }

        return timeStr;
    }

    /// <summary>
    /// Closing the match screen also hides MatchInfoDialog, FreeRegDialog and the banner ad, and
    /// removes Update from the timer event.
    /// </summary>
    public override void AfterHide()
    {
        base.AfterHide();
        MatchInfoDialog.Instance.Hide();
        FreeRegDialog.Instance.Hide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;

        //隐藏banner
        AlneNorAdManager.Instance.HideBanner();
    }

    public override void SetHierarchy(bool isLast, int index = 0)
    {
        base.SetHierarchy(isLast, index);
    }

    /// <summary>
    /// Only the exit button is wired to this handler. Exiting hides the dialog without loading a
    /// scene, and through AfterHide it also closes MatchInfoDialog.
    /// </summary>
    private void OnMultiBtnClick(MultiImageButton btn)
    {
        if (btn == _btnExit)
        {

            isplay = true;
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }
}
