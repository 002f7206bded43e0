/*
 * Asks the player to rate the app and grants a one-time reward when they come back. Tapping the
 * rating button opens the rating page and starts a focus check. OnAppFocus treats a focus loss
 * followed by a focus gain as a visit to the page; it then grants the award if none was granted
 * before, and hides the dialog. The close button only plays the out clip, whose end event hides
 * the dialog, and the end of the in clip starts the twinkle clip.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 评价弹窗
/// </summary>
public class EvaluationDialog : BaseDialog<EvaluationDialog> {
    public delegate void OnGetEvaluationAwardHandle();
    public event OnGetEvaluationAwardHandle OnGetEvaluationAwardEvent;

    // 动画
    private const string ANIM_DIALOG_IN = "UI_BonusDialog_In";
    private const string ANIM_DIALOG_OUT = "UI_BonusDialog_Out";
    private const string ANIM_TWINKLE = "UI_BonusDialog_Twinkle";

    private Button _btnClose;
    private MultiImageButton _btnRating;

    private Text _txtDes;
    private Text _txtBtnNoThank;
    private Text _txtBtnRating;
    private Text _txtTitle;

    private Animation _anim;

    /// <summary>
    /// Created on the first rating tap and reused for later taps.
    /// </summary>
    private CheckAppliactionFocus _checkAppliactionFocus;
    /// <summary>
    /// Set only when the app loses focus during a focus check. It is reset on show and on each
    /// rating tap, so a focus loss from before the tap does not count.
    /// </summary>
    private bool _hasAward;


    public override void Init() {
        base.Init();
        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();
        _btnRating = PanelTran.Find("Window/Content/BtnYes").GetComponent<MultiImageButton>();

        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _txtBtnRating = PanelTran.Find("Window/Content/BtnYes/TxtBtn").GetComponent<Text>();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();


        _anim = PanelTran.GetComponent<Animation>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnRating.onClick.AddListener(() => { OnBtnClick(_btnRating); });

        AnimationEventLoader eventLoader = AnimationEventLoader.BuildBind(_anim, false);
        eventLoader.AddEvent(_anim.GetClip(ANIM_DIALOG_IN), 1f, OnAnimInEnd);
        eventLoader.AddEvent(_anim.GetClip(ANIM_DIALOG_OUT), 1f, OnAnimOutEnd);
    }




    /// <summary>
    /// Stops whatever clip is playing, such as the twinkle, when the canvas hides.
    /// </summary>
    public override void CanvasHideLogic() {
        base.CanvasHideLogic();
        if (_anim) _anim.Stop();
    }

    public override void AfterShow() {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        _txtTitle.text = LanguageManager.Instance.GetValue(1019001);

        _txtDes.text = LanguageManager.Instance.GetValue(1019004);

        _txtBtnRating.text = LanguageManager.Instance.GetValue(1019003);
        _hasAward = false;
        // Marks in player prefs that the dialog has been shown, as soon as it appears.
        PlayerPrefsTools.SetHaveShowEvaluation(true);

    }



    public override void AfterHide() {
        base.AfterHide();

    }




    /// <summary>
    /// 播放动画 进入
    /// </summary>
    public void PlayAnimIn() {
        Show();
        _anim.Play(ANIM_DIALOG_IN);

    }

    // 进入动画播放完毕回调
    private void OnAnimInEnd() {
        _anim.Play(ANIM_TWINKLE);
    }

    public void PlayAnimOut() {
        _anim.Play(ANIM_DIALOG_OUT);

    }

    private void OnAnimOutEnd() {
        Hide();
    }

    private void OnBtnClick(Button btn) {

        if (btn == _btnClose) {
            PlayAnimOut();
        }
        else if (btn == _btnRating) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            // 跳转好评
            AlneNorAdManager.Instance.ShowGoogleEvaluatePage();

            _hasAward = false;

            OpenCheckRating();
        }
    }


    private void OpenCheckRating() {
        if (_checkAppliactionFocus == null) {
            _checkAppliactionFocus = CheckAppliactionFocus.BuildBind(PanelGo);
        }

        _checkAppliactionFocus.OpeFocusCheck(OnAppFocus);




    }

    private void CloseCheckRating() {
        if (_checkAppliactionFocus != null) {
            _checkAppliactionFocus.CloseFocusCheck();
        }
    }




    /// <summary>
    /// Example: the player taps rate, the app goes to the background (false sets the flag), then
    /// returns (true with the flag set). The award is granted if it was not granted yet, and the
    /// dialog hides. A focus gain with no earlier loss does nothing.
    /// </summary>
    private void OnAppFocus(bool hasFocus) {
        if (!hasFocus) {
            _hasAward = true;
        }

        if (hasFocus && _hasAward) {
            // The award and the closing of the focus check happen only when prefs show no earlier
            // award. The dialog hides either way.
            if (!PlayerPrefsTools.HaveGetEvaluationAward) {
                GetEvaluationAward();
                CloseCheckRating();
            }

            Hide();
        }
    }



    /// <summary>
    /// Saves the granted flag before raising the event, so listeners see it already set.
    /// </summary>
    public void GetEvaluationAward() {
        PlayerPrefsTools.SetHaveGetEvaluationAward(true);
        if (OnGetEvaluationAwardEvent != null) {

            OnGetEvaluationAwardEvent();
        }
    }

}
