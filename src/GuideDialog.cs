/*
 * Drives a step-by-step tutorial dialog for a boxing match, pacing each step with the panel's
 * Animation component. One path shows a start-match prompt whose button, once the exit clip ends,
 * grants the guide rewards and marks the guide complete. The other path chains move prompts: each
 * StartGuide method shows the dialog, sets its text and plays the entry clip, whose end event
 * plays the move clip and subscribes the matching FinishGuide handler to the bound input object's
 * command event. A matching command plays the exit clip, whose end event hides the dialog and
 * starts the next step, in the order right cross, left cross, right hook, left hook, right up
 * hook, left up hook, defense and dodge, followed by the completion clip that starts the
 * competition.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideDialog : BaseDialog<GuideDialog> {
    //引导面板动画名称
    private const string ANIM_NAME_IN = "UI_Guide_In";
    private const string ANIM_NAME_OUT = "UI_Guide_Out";
    private const string ANIM_NAME_START_COMPETITION = "UI_Guide_Start";
    private const string ANIM_NAME_RIGHT_CROSS = "UI_Guide_RightFist";
    private const string ANIM_NAME_LEFT_CROSS = "UI_Guide_LeftFist";
    private const string ANIM_NAME_RIGHT_HOOK = "UI_Guide_RightHook";
    private const string ANIM_NAME_LEFT_HOOK = "UI_Guide_LeftHook";
    private const string ANIM_NAME_RIGHT_UP_HOOK = "UI_Guide_RightUpHook";
    private const string ANIM_NAME_LEFT_UP_HOOK = "UI_Guide_LeftUpHook";
    private const string ANIM_NAME_DEFENSE = "UI_Guide_Defense";
    private const string ANIM_NAME_DODGE = "UI_Guide_Dodge";
    private const string ANIM_NAME_COMPLETE_GUIDE = "UI_Guide_Complete";

    //文本描述
    private Text _txtDes;
    private Animation _anim;

    //玩家指令对象
    private InputCommond _playerInputCommond;

    //开始比赛面板
    private GameObject _panelGuideStartCompetition;
    //开始比赛按钮
    private Button _btnStartCompetition;

    /// <summary>
    ///  动画事件Handle
    /// </summary>
    public delegate void AnimEventHandle();

    /// <summary>
    /// Holds one pending callback at a time, and each PlayAnimDialogIn call overwrites it. If a new
    /// step starts before the entry clip ends, only the newest callback runs, and a null value
    /// makes the end event do nothing further.
    /// </summary>
    public AnimEventHandle _onDialogInAnimEndHandle;

    public AnimEventHandle _onDialogOutAnimEndHandle;

    public GuideDialog() { }

    /// <summary>
    /// Must run before any StartGuide call, since every method reads the fields resolved here. The
    /// lookups use fixed child paths under the panel, so a renamed child makes Find return null and
    /// the GetComponent call throw.
    /// </summary>
    public override void Init() {
        base.Init();
        _txtDes = PanelTran.Find("Guide/Txt_Guide").GetComponent<Text>();
        _anim = PanelTran.GetComponent<Animation>();

        //开始比赛按钮
        _panelGuideStartCompetition = PanelTran.Find("PanelGuideStartCompetition").gameObject;
        _btnStartCompetition = PanelTran.Find("PanelGuideStartCompetition/BtnStartCompetition").GetComponent<Button>();

        // Registers events at time 1.0 of three clips, so the in and out callbacks and
        // CompleteGuide are fired by the animations themselves; the whole step chain advances
        // through these events.
        AnimationEventLoader animationEventLoader = AnimationEventLoader.BuildBind(_anim, false);
        //添加动画面板进入的Handle
        animationEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_IN), 1.0f,
            new AnimationEventLoader.EventHandle(OnAnimInPlayEndCallBack));
        //添加动画面板退出的Handle
        animationEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_OUT), 1.0f,
            new AnimationEventLoader.EventHandle(OnAnimOutEndCallBack));

        //动画播放完成后的Handle
        animationEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_COMPLETE_GUIDE), 1.0f,
        new AnimationEventLoader.EventHandle(CompleteGuide));

        // The lambda passes the button itself so OnBtnClick can tell by reference which button was
        // pressed.
        _btnStartCompetition.onClick.AddListener(() => { OnBtnClick(_btnStartCompetition); });
    }

    public override void AfterShow() {
        base.AfterShow();
        // The start-match panel is hidden on every show, so it appears only once the entry clip of
        // StartGuideStartCompetition has finished.
        _panelGuideStartCompetition.SetActive(false);

    }

    public override void AfterHide() {
        base.AfterHide();
    }

    public void BindInputCommond(InputCommond inputCommond) {
        _playerInputCommond = inputCommond;
    }
    /// <summary>
    /// 播放窗口 进入 动画
    /// </summary>
    /// <param name="onAnimEndHandle"></param>
    private void PlayAnimDialogIn(AnimEventHandle onAnimEndHandle = null) {
        // The callback is stored before playing so that OnAnimInPlayEndCallBack, fired by the
        // clip's end event, finds it.
        _onDialogInAnimEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_IN);
    }
    /// <summary>
    /// 进入 动画播放完成回调
    /// </summary>
    private void OnAnimInPlayEndCallBack() {
        if (_onDialogInAnimEndHandle != null) {
            _onDialogInAnimEndHandle();
        }
    }
    /// <summary>
    /// 播放窗口 退出 动画
    /// </summary>
    /// <param name="onAnimEndHandle"></param>
    private void PlayAnimDialogOut(AnimEventHandle onAnimEndHandle = null) {
        _onDialogOutAnimEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_OUT);
    }
    /// <summary>
    /// 退出 动画播放完成回调
    /// </summary>
    private void OnAnimOutEndCallBack() {
        // Hide runs before the callback, and the usual callback is the next StartGuide step, which
        // calls Show again to bring the dialog back for its prompt.
        Hide();
        if (_onDialogOutAnimEndHandle != null) {
            _onDialogOutAnimEndHandle();
        }
    }

    /// <summary>
    /// 完成引导
    /// </summary>
    private void PlayAnimCompleteGuide() {
        // Reached as the exit callback of the dodge step, just after the dialog was hidden, so
        // Show is needed before the completion clip plays.
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015007);
        _anim.Play(ANIM_NAME_COMPLETE_GUIDE);
    }
    private void CompleteGuide() {
        // Runs only from the completion clip's end event registered in Init, and starts the
        // competition before hiding.
        CompetitionManager.Instance.StartCompetion();
        Hide();
    }
    /// <summary>
    /// 开始提示开始比赛
    /// </summary>
    public void StartGuideStartCompetition() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015001);

        PlayAnimDialogIn(() => {
            _panelGuideStartCompetition.SetActive(true);
            _anim.Play(ANIM_NAME_START_COMPETITION);
        });
    }
    /// <summary>
    ///引导指令.右直拳
    /// </summary>
    public void StartGuideRightCross() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015002);

        // Runs when the entry clip ends: the move prompt plays and FinishGuideRightCross starts
        // receiving commands. Both cross steps use the same text key, as do the two hook steps and
        // the two up hook steps.
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_RIGHT_CROSS);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideRightCross;
            }
        });
    }
    /// <summary>
    ///引导指令.左直拳
    /// </summary>
    public void StartGuideLeftCross() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015002);
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_LEFT_CROSS);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideLeftCross;
            }
        });
    }
    /// <summary>
    ///引导指令.右勾拳
    /// </summary>
    public void StartGuideRightHook() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015003);
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_RIGHT_HOOK);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideRightHook;
            }
        });
    }
    /// <summary>
    ///引导指令.左勾拳
    /// </summary>
    public void StartGuideLeftHook() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015003);
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_LEFT_HOOK);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideLeftHook;
            }
        });
    }
    /// <summary>
    ///引导指令.右上勾拳
    /// </summary>
    public void StartGuideRightUpHook() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015004);
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_RIGHT_UP_HOOK);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideRightUpHook;
            }
        });
    }
    /// <summary>
    ///引导指令.左上勾拳
    /// </summary>
    public void StartGuideLeftUpHook() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015004);
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_LEFT_UP_HOOK);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideLeftUpHook;
            }
        });
    }
    /// <summary>
    ///引导指令.防御
    /// </summary>
    public void StartGuideDefense() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015005);
        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_DEFENSE);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideDefense;
            }
        });
    }
    /// <summary>
    ///引导指令.闪避
    /// </summary>
    public void StartGuideDodge() {
        Show();
        _txtDes.text = LanguageManager.Instance.GetValue(1015006);

        PlayAnimDialogIn(() => {
            _anim.Play(ANIM_NAME_DODGE);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideDodge;
            }
        });
    }
    /// <summary>
    /// 完成右拳
    /// </summary>
    public void FinishGuideRightCross(CommondType commondType) {
        // While subscribed, this handler receives every command the input object reports. Any
        // other type is ignored and the subscription stays, so the player can retry: a HookRight
        // here changes nothing, while CrossRight plays the exit clip and queues
        // StartGuideLeftCross. Removing the handler inside the event's own invocation is allowed
        // in C#, because the delegate list already being invoked is not changed.
        if (commondType == CommondType.CrossRight) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideLeftCross);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideRightCross;
            }
        }
    }
    /// <summary>
    /// 完成左拳
    /// </summary>
    public void FinishGuideLeftCross(CommondType commondType) {
        if (commondType == CommondType.CrossLeft) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideRightHook);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideLeftCross;
            }
        }
    }
    /// <summary>
    /// 完成右勾拳
    /// </summary>
    public void FinishGuideRightHook(CommondType commondType) {
        if (commondType == CommondType.HookRight) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideLeftHook);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideRightHook;
            }
        }
    }
    /// <summary>
    /// 完成左勾拳
    /// </summary>
    public void FinishGuideLeftHook(CommondType commondType) {
        if (commondType == CommondType.HookLeft) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideRightUpHook);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideLeftHook;
            }
        }
    }
    /// <summary>
    /// 完成右上勾拳
    /// </summary>
    public void FinishGuideRightUpHook(CommondType commondType) {
        if (commondType == CommondType.UpHookRight) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideLeftUpHook);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideRightUpHook;
            }
        }
    }
    /// <summary>
    /// 完成左上勾拳
    /// </summary>
    public void FinishGuideLeftUpHook(CommondType commondType) {
        if (commondType == CommondType.UpHookLeft) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideDefense);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideLeftUpHook;
            }
        }
    }
    /// <summary>
    /// 完成防御
    /// </summary>
    public void FinishGuideDefense(CommondType commondType) {
        if (commondType == CommondType.GuardOpen) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(StartGuideDodge);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideDefense;
            }
        }
    }
    /// <summary>
    /// 完成闪避
    /// </summary>
    public void FinishGuideDodge(CommondType commondType) {
        if (commondType == CommondType.Dodge) {
            //播放完动画后开始下一个指令
            PlayAnimDialogOut(PlayAnimCompleteGuide);
            if (_playerInputCommond) {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideDodge;
            }
        }
    }
    /// <summary>
    /// 按钮回调
    /// </summary>
    /// <param name="btn"></param>

    private void OnBtnClick(Button btn) {
        //开始比赛按钮
        if (btn == _btnStartCompetition) {
            // The sounds, the rewards, the follow-up dialog and both completion flags run only
            // after the exit clip ends and the dialog has hidden. The local flag is written last,
            // after the player data flag is cleared.
            PlayAnimDialogOut(() => {

                UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
                UISounds.Instance.PlaySound(UISounds.UISoundType.UseEnergy);
                //玩家拿到钱
                PlayerDataManager.Instance.CalculWinMoney(GameConfig.GUIDE_COMPETITION_COST_MONEY);
                //体力减少
                PlayerDataManager.Instance.SetCompetitionCost(GameConfig.GUIDE_COMPETITION_COST_MONEY, GameConfig.GUIDE_COST_ENERGY);
                //体力消耗提示
                BaseDialog<FreeRegDialog>.Instance.Show();
                //结束引导
                PlayerDataManager.Instance.SetGuideCompetition(false);

                //本地记录完成了引导
                PlayerPrefsTools.SetIsCompleteGuide(true);

            });
        }
    }
}
