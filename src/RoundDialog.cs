/*
 * Plays the three mid-screen announcements of a bout: round start, time out and KO. Each Play
 * method stores its completion callback in its own field, shows the dialog and starts the matching
 * clip. Events bound to the clips once in Init then hide the dialog and run that callback. The
 * time-out clip runs through an Animator trigger, while round start and KO use Animation
 * components.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoundDialog : BaseDialog<RoundDialog>
{
    private float _time;

    public delegate void OnAnimEndHandle();

    /// <summary>
    /// Kept between calls; the end handler hides the dialog before invoking it, and the field is
    /// never cleared afterwards.
    /// </summary>
    private OnAnimEndHandle _onRoundCutDownAnimEndHandle;

    private const string ANIM_ROUND_START_NAME = "RoundDialogIn";
    private Animation _animRoundStart;

    private const string ANIM_TIME_OUT_NAME = "UI_RoundTimeOut";
    private Animator _animTimeOut;
    private Text _txtTimeOut;
    private OnAnimEndHandle _onTimeOutPlayEndHandle;

    private const string ANIM_NAME_KO = "UI_MidKO";
    private const string TRIGGER_PLAY = "Trigger_Play";
    private const string TRIGGER_STOP = "Trigger_Stop";
    private Animation _animKo;
    private OnAnimEndHandle _onKOPlayEndHandle;

    private Text _txtRound;
    private Text _txtFight;

    public override void Init()
    {
        base.Init();

        // All three animation objects are resolved before InitAnimEvent, which needs them to look
        // up their clips.
        _animRoundStart = PanelTran.Find("MidRoundStart").GetComponent<Animation>();
        _animTimeOut = PanelTran.Find("MidTimeOut").GetComponent<Animator>();
        _txtTimeOut = PanelTran.Find("MidTimeOut/Txt_TimeOut").GetComponent<Text>();
        _animKo = PanelTran.Find("MidKO").GetComponent<Animation>();
        _txtFight = PanelTran.Find("MidRoundStart/Txt_Fight").GetComponent<Text>();

        //bind anim event
        InitAnimEvent();
    }

    public override void AfterShow()
    {
        base.AfterShow();

        _txtTimeOut.text = LanguageManager.Instance.GetValue(1004002);
        _txtFight.text = LanguageManager.Instance.GetValue(1003004);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// 播放回合开始动画
    /// </summary>
    /// <param name="handle">播放完成回调</param>
    public void PlayRoundAnim(OnAnimEndHandle handle)
    {
        // Rounds 1 to 3 each have their own voice sound; any other round number plays the
        // animation with no sound.
        switch (CompetitionManager.Instance.CurRound)
        {
            case 1:
                UISounds.Instance.PlaySound(UISounds.UISoundType.Round1);
                break;
            case 2:
                UISounds.Instance.PlaySound(UISounds.UISoundType.Round2);
                break;
            case 3:
                UISounds.Instance.PlaySound(UISounds.UISoundType.Round3);
                break;
        }

        // The callback is stored before the clip starts, so the end event finds it in place.
        _onRoundCutDownAnimEndHandle = handle;

        Show();
        _animRoundStart.Play(ANIM_ROUND_START_NAME);
    }

    /// <summary>
    /// 播放时间结束动画
    /// </summary>
    /// <param name="handle">播放完成回调</param>
    public void PlayTimeOut(OnAnimEndHandle handle)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.Bell);
        _onTimeOutPlayEndHandle = handle;
		Show ();
        // The time-out animation starts through an Animator trigger rather than by playing a named
        // clip.
        _animTimeOut.SetTrigger(TRIGGER_PLAY);
    }

    /// <summary>
    /// 播放KO动画
    /// </summary>
    /// <param name="handle">播放完成回调</param>
    public void PlayKO(OnAnimEndHandle handle)
    {
        _onKOPlayEndHandle = handle;

        Show();
        _animKo.Play(ANIM_NAME_KO);

        // The KO sound plays after the animation starts, whereas the other two methods play their
        // sound first.
        UISounds.Instance.PlaySound(UISounds.UISoundType.KO);
    }

    private void OnRoundStartPlayEnd()
    {
        // Hide runs before the callback, so a callback that calls another Play method shows the
        // dialog again afterwards.
        Hide();
        if (_onRoundCutDownAnimEndHandle != null)
        {
            _onRoundCutDownAnimEndHandle();
        }
    }

    private void OnRoundStartShowFight()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.Fight);
    }

    private void OnTimeOutPlayEnd()
    {
        Hide();
        if (_onTimeOutPlayEndHandle != null)
        {
            _onTimeOutPlayEndHandle();
        }
    }

    private void OnKoPlayEnd()
    {
        Hide();
        if (_onKOPlayEndHandle != null)
        {
            _onKOPlayEndHandle();
        }
    }

    /// <summary>
    /// 配置动画事件
    /// </summary>
    private void InitAnimEvent()
    {
        AnimationClip clipRoundStart = _animRoundStart.GetClip(ANIM_ROUND_START_NAME);
        // Events are attached at 1 and 0.716 as passed to AddEvent; the Fight sound is tied to
        // 0.716 and the end handler to 1.
        AnimationEventLoader eventAnimRoundStart = AnimationEventLoader.BuildBind(_animRoundStart, false);
        eventAnimRoundStart.AddEvent(clipRoundStart, 1, OnRoundStartPlayEnd);
        eventAnimRoundStart.AddEvent(clipRoundStart, 0.716f, OnRoundStartShowFight);


        AnimatorEventLoader eventAnimTimeOut = AnimatorEventLoader.BuildBind(_animTimeOut, false);
        // Animator clips are looked up by name; if the controller has no clip named
        // UI_RoundTimeOut, the indexer throws KeyNotFoundException and Init fails.
        Dictionary<string, AnimationClip> dicAinmClip = UtilsTools.GetAnimatorClipsToDic(_animTimeOut);
        AnimationClip clipTimeOut = dicAinmClip[ANIM_TIME_OUT_NAME];
        eventAnimTimeOut.AddEvent(clipTimeOut, 1, OnTimeOutPlayEnd);
        // UnscaledTime lets the time-out animation, and therefore its end event, run even when
        // Time.timeScale is 0.
        _animTimeOut.updateMode = AnimatorUpdateMode.UnscaledTime;


        AnimationClip clipKo = _animKo.GetClip(ANIM_NAME_KO);
        AnimationEventLoader eventAnimKo = AnimationEventLoader.BuildBind(_animKo, false);
        eventAnimKo.AddEvent(clipKo, 1, OnKoPlayEnd);
    }

}
