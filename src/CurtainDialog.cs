/*
 * Drives a full-screen curtain panel for transitions, with callbacks fired from animation events.
 * PlayCompleteInterlude stores two callbacks and plays a clip whose midpoint and end events run
 * them; the end event also hides the panel. PlayHideCurtain stores one callback that runs after
 * the hide clip ends and the panel is hidden. Each Play call overwrites the callback fields it
 * sets, so only the latest caller is notified.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurtainDialog : BaseDialog<CurtainDialog> {



    public delegate void OnAnimEventHandle();


    // 动画
    private const string ANIM_NAME_SHOW = "CurtainShow";
    private const string ANIM_NAME_HIDE = "CurtainHide";
    private const string ANIM_NAME_COMPLETE = "CurtainCompleteInterlude";


    private OnAnimEventHandle _onCurtainBlackHandle;
    private OnAnimEventHandle _onCurtainEndHandle;



    private OnAnimEventHandle _onCurtainAnimHideEndHandle;


    private Animation _anim;


    public override void Init() {
        base.Init();


        _anim = PanelTran.GetComponent<Animation>();
        InitAnimEvent();
    }



    /// <summary>
    /// Replaces the base show logic. The panel blocks input but starts fully transparent, so the
    /// animations or ShowBlackCurtain must make it visible.
    /// </summary>
    public override void CanvasShowLogic() {
        _canvasGroup.blocksRaycasts = true;
        _canvasGroup.alpha = 0f;
    }




    /// <summary>
    /// Shows an opaque curtain at once, with no animation.
    /// </summary>
    public void ShowBlackCurtain() {
        Show();
        _canvasGroup.alpha = 1f;
    }

    /// <summary>
    /// 播放显示幕布
    /// </summary>
    public void PlayShowCurtain() {
        Show();
        _anim.Play(ANIM_NAME_SHOW);
    }

    /// <summary>
    /// 播放隐藏幕布动画 
    /// </summary>
    public void PlayHideCurtain(OnAnimEventHandle onAnimEndHandle) {
        _onCurtainAnimHideEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_HIDE);
    }


    /// <summary>
    /// 播放幕布间奏
    /// </summary>
    public void PlayCompleteInterlude(OnAnimEventHandle onShowBlackHandle, OnAnimEventHandle onEndShowCurtainHandle = null) {
        _onCurtainBlackHandle = onShowBlackHandle;
        _onCurtainEndHandle = onEndShowCurtainHandle;
        Show();
        _anim.Play(ANIM_NAME_COMPLETE);
    }




    private void OnCompleteInterludeMid() {
        if (_onCurtainBlackHandle != null) {
            _onCurtainBlackHandle();
        }

    }


    private void OnCompleteInterludeLast() {
        if (_onCurtainEndHandle != null) {
            _onCurtainEndHandle();

        }

        Hide();
    }


    /// <summary>
    /// The panel is hidden before the callback runs, so the callback sees the curtain already gone.
    /// </summary>
    private void OnAnimHideEnd() {
        Hide();
        if (_onCurtainAnimHideEndHandle != null) {
            _onCurtainAnimHideEndHandle();
        }
    }



    public override void SetHierarchy(bool isLast, int index = 0) {
        base.SetHierarchy(isLast, index);
    }




    /// <summary>
    /// The interlude clip gets two events, one at 0.5f and one at 1f, and the hide clip gets one at
    /// 1f.
    /// </summary>
    private void InitAnimEvent() {
        AnimationClip clipCompleteInterlude = _anim.GetClip(ANIM_NAME_COMPLETE);
        AnimationEventLoader eventLoader = AnimationEventLoader.BuildBind(_anim, false);
        eventLoader.AddEvent(clipCompleteInterlude, 0.5f, OnCompleteInterludeMid);
        eventLoader.AddEvent(clipCompleteInterlude, 1f, OnCompleteInterludeLast);
        eventLoader.AddEvent(_anim.GetClip(ANIM_NAME_HIDE), 1f, OnAnimHideEnd);
    }


}
