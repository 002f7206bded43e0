/*
 * Drives the scoreboard dialog shown between rounds and at the end of a match, using a single
 * Animation component whose clip events move the flow forward. Init caches child widgets by
 * hierarchy path and attaches callbacks at normalized clip times. AfterShow resets the display and
 * subscribes Update to UITimerManager. Between rounds, Update swaps round and total statistics
 * every few seconds, and the click button plays the out clip, which reloads the next round and
 * then resumes the battle. After the final round, one timed statistics switch chains into the
 * result clip, which then shows the KO effect, settles rewards, shows the exit buttons and
 * animates the club score and level.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScoreBoardDialog : BaseDialog<ScoreBoardDialog>
{

    public delegate void OnAnimEventHandle();

    /// <summary>
    /// Clip names are used both to play clips and to look them up in Init when binding events, so
    /// they must match clips on the panel's Animation.
    /// </summary>
    private const string ANIM_NAME_DIALOG_IN = "UI_Settlement_In";
    private const string ANIM_NAME_DIALOG_OUT = "UI_Settlement_Out";
    private const string ANIM_NAME_STATIS_SWITCH = "UI_Settlement_StatisSwitch";
    private const string ANIM_NAME_DIALOG_RESULT = "UI_Settlement_Result";
    private const string ANIM_NAME_CLICK_TO_NEXT = "ReadyClickToNext";
    private const string ANIM_NAME_KO_EFFECT = "UI_SettlementKOEffectIn";
    private const string ANIM_NAME_BTN_IN = "UI_Settlement_BtnIn";
    /// <summary>
    /// Seconds between automatic round/total statistics swaps while the match is still running.
    /// </summary>
    private const float CHANGE_STATIS_TIME = 5;
    /// <summary>
    /// Seconds to wait after the match ends before the single statistics switch that leads into the
    /// result clip.
    /// </summary>
    private const float CHANGE_STATIS_RESULT_TIME = 3;
    /// <summary>
    /// Seconds over which the lerp factor in Update climbs from 0 to 1, after which score and bar
    /// reach their targets.
    /// </summary>
    private const float LERP_CLUB_INFO_TIME = 1;

    /// <summary>
    /// Callback run at the end of the switch clip; each PlayAnimSwitchStatis call replaces it, and
    /// between rounds it is set to null so nothing runs.
    /// </summary>
    private OnAnimEventHandle _onSwitchStatisEndHandle;

    private CameraScoreBoard _cameraScoreBoard;
    private Button _btnClickToNext;
    private Animation _animDialog;
    private Animation _animClickToNext;
    private ScoreBoardInfo _blueScoreBoardInfo;
    private ScoreBoardInfo _redScoreBoardInfo;
    private Text _txtClickToNext;
    private CanvasGroup _txtClickToNextCanvasGroup;

    private Text _txtCenterRound;
    private Text _txtCenterWin;
    private GameObject _goPlayerWin;
    private GameObject _goPlayerLose;

    private bool _isChangedStatis;
    private enum Stage
    {
        One,
        Two,
        Three,
    }
    /// <summary>
    /// Only Stage.One has logic in CompetitionFinishUpdateLogic; moving to Two makes the
    /// end-of-match switch run once per show.
    /// </summary>
    private Stage _finishCompetitionUpdateLogicStage;

    private Animation _animKOEffect;
    private Transform _goKoRoot;
    private Transform _blueKOPos;
    private Transform _redKOPos;

    private Text _txtRank;
    private Text _txtScore;
    private Text _txtClubLv;
    private Image _imgClubFlag;
    private Image _imgClubColor;
    private Image _imgClubExp;

    /// <summary>
    /// Set by OpenLerpClubInfo after settlement; while true, Update eases the displayed club score,
    /// level and exp bar toward the saved values.
    /// </summary>
    private bool _isLerpClubInfo;
    /// <summary>
    /// Displayed values captured by RecordCurClubInfo before settlement, then stepped toward the
    /// saved values by Update.
    /// </summary>
    private int _curLerpClubLv;
    private int _curLerpClubScore;
    /// <summary>
    /// Elapsed lerp times; the exp timer is reset on each level-up so every bar fill gets its own
    /// full second.
    /// </summary>
    private float _lerpClubScoreTime;
    private float _lerpClubExpTime;

    private string _blueName;
    private string _redName;
    private string _bluePathFlag;
    private string _redPathFlag;
    private BoxerState _blueState;
    private BoxerState _redState;

    private enum StatisType
    {
        Round,
        Total,
    }
    /// <summary>
    /// Tells which statistics set is on screen, and therefore which way the switch clip plays next.
    /// </summary>
    private StatisType _statisType;
    /// <summary>
    /// Seconds accumulated since the last swap; shared by the between-rounds and end-of-match
    /// timers.
    /// </summary>
    private float _switchStatisTime;
    private Button _btnGoStore;

    private Button _btnContinue;

    private Button _btnClose;

    private Text _txtBtnGoStore;

    private Text _txtBtnContinue;

    private Button _btnGuideContinue;

    private Text _txtBtnGuideContinue;

    private static BonusDialog.OnClickHandle ms;

    bool IsEndShowInterstiitial = true;

    /// <summary>
    /// Looks up every widget by child path under PanelTran, so renaming a child in the prefab
    /// breaks the lookup here. Clip events are added at normalized times (0 = start, 1 = end) and
    /// route the flow: in-clip end, switch midpoint and end, out-clip at 0.285 and end, result clip
    /// at 0.333 and end. All buttons share one OnBtnClick handler.
    /// </summary>
    public override void Init()
    {


        base.Init();
        _animDialog = PanelTran.GetComponent<Animation>();
        _animClickToNext = PanelTran.Find("Txt_ClickToNext").GetComponent<Animation>();
        _btnClickToNext = PanelTran.Find("Btn_ClickIn").GetComponent<Button>();
        _blueScoreBoardInfo = new ScoreBoardInfo(PanelTran.Find("PlayerInfo"));
        _redScoreBoardInfo = new ScoreBoardInfo(PanelTran.Find("EnemyInfo"));
        _txtClickToNextCanvasGroup = PanelTran.Find("Txt_ClickToNext").GetComponent<CanvasGroup>();
        _txtClickToNext = PanelTran.Find("Txt_ClickToNext").GetComponent<Text>();
        _txtCenterRound = PanelTran.Find("Center/Txt_Round").GetComponent<Text>();
        _txtCenterWin = PanelTran.Find("Center/Txt_Result").GetComponent<Text>();
        _txtRank = PanelTran.Find("ClubInfo/Content/TxtRank").GetComponent<Text>();
        _txtScore = PanelTran.Find("ClubInfo/Content/TxtRank/Rank").GetComponent<Text>();
        _txtClubLv = PanelTran.Find("ClubInfo/Content/LevelBar/Level/TxtLevel").GetComponent<Text>();
        _imgClubFlag = PanelTran.Find("ClubInfo/Content/IconClubFlag/ClubLogo").GetComponent<Image>();
        _imgClubColor = PanelTran.Find("ClubInfo/Content/IconClubFlag").GetComponent<Image>();
        _imgClubExp = PanelTran.Find("ClubInfo/Content/LevelBar/Bar").GetComponent<Image>();
        _goPlayerWin = PanelTran.Find("Center/Img_Circle/ImgPlayerWin").gameObject;
        _goPlayerLose = PanelTran.Find("Center/Img_Circle/ImgPlayerFail").gameObject;
        _animKOEffect = PanelTran.Find("KOGo").GetComponent<Animation>();
        _goKoRoot = PanelTran.Find("KOGo");
        _blueKOPos = PanelTran.Find("BlueKOPos");
        _redKOPos = PanelTran.Find("RedKOpOS");

        _btnGoStore = PanelTran.Find("BtnGoStore").GetComponent<Button>();
        _btnContinue = PanelTran.Find("BtnContinue").GetComponent<Button>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _txtBtnGoStore = PanelTran.Find("BtnGoStore/TxtBtn").GetComponent<Text>();
        _txtBtnContinue = PanelTran.Find("BtnContinue/TxtBtn").GetComponent<Text>();


        _btnGuideContinue = PanelTran.Find("BtnGuideCon").GetComponent<Button>();
        _txtBtnGuideContinue = PanelTran.Find("BtnGuideCon/TxtBtn").GetComponent<Text>();



        var eventAnim = AnimationEventLoader.BuildBind(_animDialog, false);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_IN), 1, OnAnimDialogInEnd);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_STATIS_SWITCH), 0.5f, OnAnimSwitStatisMid);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_STATIS_SWITCH), 1, OnAnimSwitchStatisEnd);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_OUT), 0.285f, OnAnimDialogOutChangeRound);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_OUT), 1, OnAnimDialogOutEnd);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_RESULT), 0.333f, OnAnimCompetitionResultMid);
        eventAnim.AddEvent(_animDialog.GetClip(ANIM_NAME_DIALOG_RESULT), 1, OnAnimCopetitionResultEnd);
        _btnClickToNext.onClick.AddListener(() => OnBtnClick(_btnClickToNext));

        _btnGoStore.onClick.AddListener(() => OnBtnClick(_btnGoStore));

        _btnContinue.onClick.AddListener(() => OnBtnClick(_btnContinue));

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));

        _btnGuideContinue.onClick.AddListener(() => OnBtnClick(_btnGuideContinue));


    }

    /// <summary>
    /// Called on every show, so the dialog is reset here rather than in Init: exit buttons hidden,
    /// KO effect hidden, club info reloaded, round statistics and round label shown, timers and
    /// stage reset. BindBoxerState must already have run because ShowRoundStatis reads both boxer
    /// states.
    /// </summary>
    public override void AfterShow()
    {

        base.AfterShow();

        _btnGuideContinue.gameObject.SetActive(false);
        _btnClose.gameObject.SetActive(false);
        _btnContinue.gameObject.SetActive(false);
        _btnGoStore.gameObject.SetActive(false);


        // Button and label text are fetched by language key on each show so the current language
        // applies.
        _txtBtnContinue.text = LanguageManager.Instance.GetValue(4001006);
        _txtBtnGoStore.text = LanguageManager.Instance.GetValue(4001005);
        _txtBtnGuideContinue.text = LanguageManager.Instance.GetValue(4001006);
        _txtRank.text = LanguageManager.Instance.GetValue(1009014);

        HideKOEffect();
        _txtClickToNext.text = LanguageManager.Instance.GetValue(1008011);
        SetClubInfo();
        ShowRoundStatis();
        ShowCenterRound();
        ReSetChangeStatisTime();
        _isChangedStatis = false;
        _finishCompetitionUpdateLogicStage = Stage.One;

        _isLerpClubInfo = false;
        // Subscribing here pairs with the removals in PlayDialogHide and AfterHide; removing a
        // delegate that is not subscribed does nothing, so both removals are harmless.
        UITimerManager.Instance.UpdateDelegateEvent += Update;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
        AlneNorAdManager.Instance.HideBanner();
    }


    /// <summary>
    /// Runs each frame through UITimerManager while subscribed. The match-state check picks between
    /// the repeating between-rounds swap and the one-time end-of-match sequence; the club lerp runs
    /// alongside either once enabled.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (!CompetitionManager.Instance.IsFinish)
        {
            RoundFinishUpdateLogic();
        }
        else
        {
            CompetitionFinishUpdateLogic();
        }
        if (_isLerpClubInfo)
        {
            _lerpClubScoreTime += Time.deltaTime;
            _lerpClubExpTime += Time.deltaTime;
            // Lerp starts from the current displayed value each frame with a growing factor, so
            // the value eases in and reaches the target once the factor hits 1. Example: 100 to
            // 200 at factor 0.5 gives 150; the int cast truncates fractions.
            if (_curLerpClubScore != SaveDataManager.Instance.CurClubScore)
            {
                _curLerpClubScore = (int)Mathf.Lerp(_curLerpClubScore, SaveDataManager.Instance.CurClubScore, _lerpClubScoreTime / LERP_CLUB_INFO_TIME);
                _txtScore.text = _curLerpClubScore.ToString();
            }
            // While the displayed level is below the saved level, the bar fills toward full;
            // reaching 1 bumps the level by one, plays the level-up sound, empties the bar and
            // restarts its timer. This repeats once for each level gained.
            if (_curLerpClubLv != SaveDataManager.Instance.CurClubLv)
            {
                _imgClubExp.fillAmount = Mathf.Lerp(_imgClubExp.fillAmount, 1, _lerpClubExpTime / LERP_CLUB_INFO_TIME);
                if (_imgClubExp.fillAmount >= 1)
                {
                    _curLerpClubLv++;
                    UISounds.Instance.PlaySound(UISounds.UISoundType.UpLevel);
                    _txtClubLv.text = _curLerpClubLv.ToString();
                    _imgClubExp.fillAmount = 0;
                    _lerpClubExpTime = 0;
                }
            }
            else
            {
                // Once levels match, the bar eases toward saved exp over exp needed for the next
                // level; for example 30 of 120 gives 0.25.
                var expFillAmount = (float)SaveDataManager.Instance.CurClubExp / (float)SaveDataManager.Instance.CurUpClubExp;
                if (_imgClubExp.fillAmount != expFillAmount)
                {
                    _imgClubExp.fillAmount = Mathf.Lerp(_imgClubExp.fillAmount, expFillAmount, _lerpClubExpTime / LERP_CLUB_INFO_TIME);
                }
            }
        }
    }

    /// <summary>
    /// Between rounds the statistics keep alternating: once the timer passes 5 seconds a switch
    /// plays and the timer restarts.
    /// </summary>
    private void RoundFinishUpdateLogic()
    {
        _switchStatisTime += Time.deltaTime;
        if (_switchStatisTime > CHANGE_STATIS_TIME)
        {
            PlayAnimSwitchStatis();
            ReSetChangeStatisTime();
        }
    }

    /// <summary>
    /// After the final round, the first switch past 3 seconds passes PlayCompetitionResult as its
    /// end callback, chaining the result clip once the switch finishes.
    /// </summary>
    private void CompetitionFinishUpdateLogic()
    {
        switch (_finishCompetitionUpdateLogicStage)
        {
            case Stage.One:
                _switchStatisTime += Time.deltaTime;
                if (_switchStatisTime > CHANGE_STATIS_RESULT_TIME)
                {
                    PlayAnimSwitchStatis(PlayCompetitionResult);
                    ReSetChangeStatisTime();
                    _finishCompetitionUpdateLogicStage = Stage.Two;
                }
                break;
        }
    }


    public void BindScoreBoardCamera(CameraScoreBoard cameraScoreBoard)
    {
        _cameraScoreBoard = cameraScoreBoard;
    }

    /// <summary>
    /// Takes the boxers off stage, then plays the score-board camera interlude if a camera has been
    /// bound.
    /// </summary>
    public void PlayCameraInterlude()
    {
        CompetitionManager.Instance.BoxerGoOffStage();
        if (_cameraScoreBoard != null)
        {
            _cameraScoreBoard.PlayInterlude();
        }
    }

    /// <summary>
    /// Shows the dialog, hides the battle dialog and plays the in clip; the click prompt stays
    /// disabled until OnAnimDialogInEnd enables it.
    /// </summary>
    public void PlayDialogShow()
    {
        Show();
        SetBtnClickToNextVisible(false);
        _animDialog.Play(ANIM_NAME_DIALOG_IN);
        BaseDialog<BattleDialog>.Instance.Hide();
    }

    /// <summary>
    /// Only between rounds does the click prompt appear; at match end the result sequence drives
    /// the flow.
    /// </summary>
    private void OnAnimDialogInEnd()
    {
        if (!CompetitionManager.Instance.IsFinish)
        {
            SetBtnClickToNextVisible(true);
        }
    }

    /// <summary>
    /// Removing Update first stops the timed statistics switch from starting during the out clip,
    /// and turning off raycast blocking on the canvas group stops clicks from reaching the dialog's
    /// widgets while it leaves.
    /// </summary>
    public void PlayDialogHide()
    {
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
        _animDialog.Play(ANIM_NAME_DIALOG_OUT);
        _canvasGroup.blocksRaycasts = false;
        SetBtnClickToNextVisible(false);
    }

    /// <summary>
    /// Fires at 0.285 of the out clip, so the next round is loaded and its number shown before the
    /// clip finishes.
    /// </summary>
    private void OnAnimDialogOutChangeRound()
    {
        ReloadNextRound();

    }
    /// <summary>
    /// Fires at the end of the out clip and returns control to the battle.
    /// </summary>
    private void OnAnimDialogOutEnd()
    {

        BattleContinue();

    }

    /// <summary>
    /// Round is shown, so the clip plays forward from time 0; Total is shown, so it plays backward
    /// (speed -1) from its full length. ChangeStatis flips _statisType at the midpoint event, so
    /// the calls alternate direction.
    /// </summary>
    public void PlayAnimSwitchStatis(OnAnimEventHandle onAnimEndHandle = null)
    {
        _onSwitchStatisEndHandle = onAnimEndHandle;
        switch (_statisType)
        {
            case StatisType.Round:
                _animDialog[ANIM_NAME_STATIS_SWITCH].speed = 1;
                _animDialog[ANIM_NAME_STATIS_SWITCH].time = 0;

                _animDialog.Play(ANIM_NAME_STATIS_SWITCH);
                break;
            case StatisType.Total:
                _animDialog[ANIM_NAME_STATIS_SWITCH].speed = -1;
                _animDialog[ANIM_NAME_STATIS_SWITCH].time = _animDialog[ANIM_NAME_STATIS_SWITCH].length;
                _animDialog.Play(ANIM_NAME_STATIS_SWITCH);
                break;
        }
    }

    /// <summary>
    /// Called at 0.5 of the switch clip and swaps the data shown to the other statistics set.
    /// </summary>
    private void OnAnimSwitStatisMid()
    {
        ChangeStatis();
    }

    private void OnAnimSwitchStatisEnd()
    {
        if (_onSwitchStatisEndHandle != null)
        {
            _onSwitchStatisEndHandle();
        }
    }

    /// <summary>
    /// The clip's 0.333 event shows the winner or loser state and its end event starts settlement.
    /// </summary>
    public void PlayCompetitionResult()
    {
        _animDialog.Play(ANIM_NAME_DIALOG_RESULT);

    }

    /// <summary>
    /// Chooses the win or lose image and result text from the blue side's win flag; the round label
    /// is hidden in both branches, and applause plays only on a blue win.
    /// </summary>
    private void OnAnimCompetitionResultMid()
    {
        if (CompetitionManager.Instance.IsBlueWin)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.Applaud);
            _goPlayerWin.SetActive(true);
            _goPlayerLose.SetActive(false);
            _txtCenterRound.gameObject.SetActive(false);
            _txtCenterWin.text = LanguageManager.Instance.GetValue(1008012);
            _txtCenterWin.gameObject.SetActive(true);
        }
        else
        {
            _goPlayerWin.SetActive(false);
            _goPlayerLose.SetActive(true);
            _txtCenterRound.gameObject.SetActive(false);
            _txtCenterWin.text = LanguageManager.Instance.GetValue(1008013);
            _txtCenterWin.gameObject.SetActive(true);
        }


    }
    /// <summary>
    /// Runs at the end of the result clip. The KO effect and the saved counter update happen at
    /// once; GetInt returns 0 for a missing key, so the first run stores 1. Settlement, the exit
    /// buttons, the win bonus and the club lerp wait 0.5 seconds. On a loss an offer dialog may
    /// open, depending on lease availability, the main counter being above 2 and whether a video is
    /// ready.
    /// </summary>
    private void OnAnimCopetitionResultEnd()
    {
        ShowKOEffect();
        PlayerPrefs.SetInt("IsCompGuideToMain", PlayerPrefs.GetInt("IsCompGuideToMain") + 1);
        PlayerPrefs.Save();
        UITimerManager.Instance.AddDelayInvoke(0.5f, () =>
        {
            SetBtnClickToNextVisible(false);
            // Captured before SettleBoxerAndClubInfo, so any change settlement makes to saved
            // score and level becomes the target that Update animates toward.
            RecordCurClubInfo();
            CompetitionManager.Instance.SettleBoxerAndClubInfo();
            // Guide matches show only the guide-continue button; normal matches show continue,
            // store and close.
            if (PlayerDataManager.Instance.IsGuideCompetition)
            {
                _btnGuideContinue.gameObject.SetActive(true);
                _btnContinue.gameObject.SetActive(false);
                _btnGoStore.gameObject.SetActive(false);
                _btnClose.gameObject.SetActive(false);
            }
            else
            {
                _btnGuideContinue.gameObject.SetActive(false);
                _btnContinue.gameObject.SetActive(true);
                _btnGoStore.gameObject.SetActive(true);
                _btnClose.gameObject.SetActive(true);
            }
            _animDialog.Play(ANIM_NAME_BTN_IN);
            if (CompetitionManager.Instance.IsBlueWin)
            {
                WinClickToNext();
            }
            OpenLerpClubInfo();
        });

        if (!CompetitionManager.Instance.IsBlueWin)
        {
            if (PlayerPrefsTools.MainNum == 1)
            {
                AlneNorAdManager.Instance.TrackEvent("ancdgb", true);
            }
            if (PlayerDataManager.Instance.HaveLeaseResidueNum)
            {
                if (PlayerPrefsTools.MainNum > 2)
                {
                    if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
                    {
                        BaseDialog<LeaseItemDialog>.Instance.Show(true, 0);
                    }
                    else
                    {
                        BaseDialog<BuyTipDiaLog>.Instance.Show(true, 0);
                    }

                }

            }
        }


    }

    /// <summary>
    /// Stores names, flag paths and states for both sides; the states' BoxerCode values key the
    /// score lookups in ShowRoundStatis and ShowTotalStatis.
    /// </summary>
    public void BindBoxerState(string blueName,
        string bluePathFlag,
        BoxerState blueBoxerState,
        string redName,
        string redPathFlag,
        BoxerState redBoxerState)
    {
        _blueName = blueName;
        _redName = redName;
        _bluePathFlag = bluePathFlag;
        _redPathFlag = redPathFlag;
        _blueState = blueBoxerState;
        _redState = redBoxerState;
    }

    /// <summary>
    /// Resets the center area to the round label, hiding the result text that
    /// OnAnimCompetitionResultMid may have shown.
    /// </summary>
    private void ShowCenterRound()
    {
        _txtCenterRound.gameObject.SetActive(true);
        _txtCenterWin.gameObject.SetActive(false);
        _txtCenterRound.text = LanguageManager.Instance.GetValue(1008010) + " " + CompetitionManager.Instance.CurRound;
    }

    /// <summary>
    /// Fills both panels with this round's score data and records Round as the current type.
    /// </summary>
    private void ShowRoundStatis()
    {
        _blueScoreBoardInfo.ShowInfo(_blueName, _bluePathFlag, ScoreCalculManager.Instance.GetRoundScoreData(_blueState.BoxerCode));
        _redScoreBoardInfo.ShowInfo(_redName, _redPathFlag, ScoreCalculManager.Instance.GetRoundScoreData(_redState.BoxerCode));
        _statisType = StatisType.Round;
    }

    /// <summary>
    /// Fills both panels with whole-match score data and records Total as the current type.
    /// </summary>
    private void ShowTotalStatis()
    {
        _blueScoreBoardInfo.ShowInfo(_blueName, _bluePathFlag, ScoreCalculManager.Instance.GetTotalScoreData(_blueState.BoxerCode));
        _redScoreBoardInfo.ShowInfo(_redName, _redPathFlag, ScoreCalculManager.Instance.GetTotalScoreData(_redState.BoxerCode));
        _statisType = StatisType.Total;
    }

    /// <summary>
    /// Shows the saved club values directly, without lerping; the bar fill is exp divided by exp
    /// needed, for example 60 of 200 gives 0.3.
    /// </summary>
    private void SetClubInfo()
    {
        _txtScore.text = SaveDataManager.Instance.CurClubScore.ToString();
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
        _imgClubFlag.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);
        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);
        _imgClubExp.fillAmount = (float)SaveDataManager.Instance.CurClubExp / (float)SaveDataManager.Instance.CurUpClubExp;
    }

    private void RecordCurClubInfo()
    {
        _curLerpClubScore = SaveDataManager.Instance.CurClubScore;
        _curLerpClubLv = SaveDataManager.Instance.CurClubLv;
    }

    /// <summary>
    /// Restarts both lerp timers so the factor climbs from 0 over LERP_CLUB_INFO_TIME seconds.
    /// </summary>
    private void OpenLerpClubInfo()
    {
        _lerpClubScoreTime = 0;
        _lerpClubExpTime = 0;
        _isLerpClubInfo = true;
    }

    /// <summary>
    /// Toggles to the other statistics set; each Show method updates _statisType itself.
    /// </summary>
    public void ChangeStatis()
    {
        switch (_statisType)
        {
            case StatisType.Round:
                ShowTotalStatis();
                break;
            case StatisType.Total:
                ShowRoundStatis();
                break;
        }
    }

    public void ReSetChangeStatisTime()
    {
        _switchStatisTime = 0;
    }

    /// <summary>
    /// Advances the competition to the next round, then refreshes the center label with the new
    /// round number.
    /// </summary>
    private void ReloadNextRound()
    {
        CompetitionManager.Instance.ReloadNextRound();
        ShowCenterRound();

    }
    /// <summary>
    /// Unlike PlayCameraInterlude this uses the bound camera with no null check, so
    /// BindScoreBoardCamera must run before any round ends.
    /// </summary>
    private void BattleContinue()
    {

        CompetitionManager.Instance.BoxerAppearOnStage();
        _cameraScoreBoard.BattleContinue();


    }

    /// <summary>
    /// Does nothing unless the match ended by KO. The effect is placed on the losing side: a blue
    /// win puts it at the red marker, otherwise at the blue marker.
    /// </summary>
    private void ShowKOEffect()
    {
        if (!CompetitionManager.Instance.IsKoFinish)
        {
            return;
        }
        if (CompetitionManager.Instance.IsBlueWin)
        {
            _goKoRoot.position = _redKOPos.position;
        }
        else
        {
            _goKoRoot.position = _blueKOPos.position;
        }
        _goKoRoot.gameObject.SetActive(true);
        _animKOEffect.Play(ANIM_NAME_KO_EFFECT);

    }

    private void HideKOEffect()
    {
        _goKoRoot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Disabling the Button component stops clicks while the object stays active. Alpha is zeroed
    /// in both cases, so the label stays invisible until the played clip changes it.
    /// </summary>
    private void SetBtnClickToNextVisible(bool b)
    {
        _btnClickToNext.enabled = b;
        _txtClickToNextCanvasGroup.alpha = 0;
        if (b)
        {
            _animClickToNext.Play(ANIM_NAME_CLICK_TO_NEXT);
        }
        else
        {
          
            _animClickToNext.Stop(ANIM_NAME_CLICK_TO_NEXT);
        }

    }



    /// <summary>
    /// Each branch compares the clicked reference, so exactly one block runs per click. The
    /// click-to-next path stops settle and round-end music and the cheer before hiding; the other
    /// buttons leave for the main menu, with interstitials and tracking tied to the result.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
  
        if (btn == _btnClickToNext)
        {
            BattleSounds.Instance.StopSound(BattleSounds.BattleSoundType.BGM_Settle);
            BattleSounds.Instance.StopSound(BattleSounds.BattleSoundType.BGM_RoundEnd);
            UISounds.Instance.StopBgmCheer();
            PlayDialogHide();
        }
        if (btn == _btnClose)
        {

            ClickToBackMainMenu();
            if (CompetitionManager.Instance.IsBlueWin)
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_SUCCESS);
                AlneNorAdManager.Instance.TrackEvent("9jblgm", false);
                AlneNorAdManager.Instance.TrackEvent("gqq6ke", false);
            }
            else if (!CompetitionManager.Instance.IsBlueWin)
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_FAIL); 
            }
        }
        if (btn == _btnContinue)
        {
            if (CompetitionManager.Instance.IsBlueWin)
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_SUCCESS);
            }

            BtnContinueBackMainMenu();

        }
        if (btn == _btnGoStore)
        {


            if (CompetitionManager.Instance.IsBlueWin)
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_SUCCESS);
                AlneNorAdManager.Instance.TrackEvent("urhhnb", false);
                AlneNorAdManager.Instance.TrackEvent("h4x5oy", false);

            }
            ClickToBackMainMenu();
            PlayerPrefs.SetInt("GOSTORE", 1);
            PlayerPrefs.Save();

        }
        // Guide continue discards the save instance and its stored data before loading the main
        // menu, then clears the first-in flag.
        if (btn == _btnGuideContinue)
        {
            SaveDataManager.Instance.DestroyInstacne();
            SaveDataManager.DeleteData();
            SceneMoudle.SceneManager.Instance.LoadSceneByIndex(SceneMoudle.SceneType.MainMenu);
            PlayerPrefsTools.SetIsFirstIn(false);


        }
    }

    /// <summary>
    /// Same exit as ClickToBackMainMenu, but also stores a "Continue" flag in PlayerPrefs.
    /// </summary>
    public void BtnContinueBackMainMenu()
    {

        ClickToBackMainMenu();
        PlayerPrefs.SetInt("Continue", 1);
        PlayerPrefs.Save();
     
    }

    /// <summary>
    /// Adds the win money at once, then opens the bonus dialog; its second callback adds the same
    /// amount again and records a reward-double use, so taking that option gives twice the win
    /// money in total.
    /// </summary>
    private  void WinClickToNext()
    {

        Debug.Log(1111111111111);
        SetBtnClickToNextVisible(false);
        ItemContent item = UtilsTools.FindItemContent(1001);
        string itemName = LanguageManager.Instance.GetValue(item.NameId);
        SaveDataManager.Instance.AddMoney(PlayerDataManager.Instance.CompetitionWinMoney);
        Debug.Log(PlayerDataManager.Instance.CompetitionWinMoney);
        BaseDialog<BonusDialog>.Instance.ShowBonusGetItemTips(item.IconPath, itemName, PlayerDataManager.Instance.CompetitionWinMoney,
            ClickCLose, (() =>
            {
                Debug.Log(PlayerDataManager.Instance.CompetitionWinMoney);
                SaveDataManager.Instance.AddMoney(PlayerDataManager.Instance.CompetitionWinMoney);
                SaveDataManager.Instance.AddRewardDoubleTime();
                SaveDataManager.Instance.RefreshRewardDoubleRecordTime();
            }));

    }
    /// <summary>
    /// Sets the club gift flag, hides the click prompt and runs SimulateClubBattle on the save data
    /// before loading the main menu scene.
    /// </summary>
    private void ClickToBackMainMenu()
    {

        PlayerPrefs.SetInt("CLUBGIFT", 1);
        PlayerPrefs.Save();
        SetBtnClickToNextVisible(false);
        SaveDataManager.Instance.SimulateClubBattle();
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(SceneMoudle.SceneType.MainMenu);
    }

    /// <summary>
    /// Close callback for the bonus dialog: runs the same club battle simulation, then hides the
    /// bonus dialog without leaving the scene.
    /// </summary>
    private void ClickCLose()
    {

        SaveDataManager.Instance.SimulateClubBattle();
        BaseDialog<BonusDialog>.Instance.Hide();

    }
}
