/*
 * Shows a dialog where the player types a code to redeem. Init looks up the controls under
 * PanelTran and sends both button clicks to OnBtnClick. AfterShow fills in the localized texts,
 * clears the input and the tips line, and subscribes Update to UITimerManager's per-frame event,
 * which AfterHide removes again. Clicking redeem passes the typed text to LorroFenAdManager.
 * ShowSuccessTips and ShowFailedTips are public entry points that write an outcome into the tips
 * line.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedeemDialog : BaseDialog<RedeemDialog>
{
    /// <summary>
    /// Vertical local offset given to the input caret the first time it is found.
    /// </summary>
    private const float INPUTFIELD_CARET_OFFSET = 9f;
    private Button _btnClose;       // 关闭 btn

    private Text _txtTitle;         // title
    private InputField _inputFieldCode;
    private Text _txtTips;
    private MultiImageButton _btnRedeem;
    private Text _txtBtnRedeem;
    private RectTransform _rectTranInputCaret;
    private Text _txtInputFieldTips;
    private Text _txtLorroFenTips;

    public RedeemDialog()
    {

    }

    public override void Init()
    {
        base.Init();

        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _btnRedeem = PanelTran.Find("Window/Content/BtnRedeem").GetComponent<MultiImageButton>();
        _inputFieldCode = PanelTran.Find("Window/Content/InputField").GetComponent<InputField>();

        _txtTips = PanelTran.Find("Window/Content/TxtTips").GetComponent<Text>();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtBtnRedeem = PanelTran.Find("Window/Content/BtnRedeem/TxtBtn").GetComponent<Text>();
        _txtInputFieldTips = PanelTran.Find("Window/Content/InputField/Placeholder").GetComponent<Text>();
        _txtLorroFenTips = PanelTran.Find("Window/Content/TxtLorroFenTips").GetComponent<Text>();


        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnRedeem.onClick.AddListener(() => { OnBtnClick(_btnRedeem); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        UITimerManager.Instance.UpdateDelegateEvent += Update;
        _txtInputFieldTips.text = LanguageManager.Instance.GetValue(1020002);
        _txtBtnRedeem.text = LanguageManager.Instance.GetValue(1020003);
        _txtTitle.text = LanguageManager.Instance.GetValue(1020001);
        _txtTips.text = string.Empty;
        _inputFieldCode.text = string.Empty;
        _txtLorroFenTips.text = LanguageManager.Instance.GetValue(1020006);
    }

    

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    public override void Update()
    {
        base.Update();

        if (_inputFieldCode.isFocused)
        {
            // The caret is looked up by name under the field only once the field has focus, then
            // cached. Since the field is never cleared, the Find and the offset run once per
            // dialog instance.
            if (_rectTranInputCaret == null)
            {
                _rectTranInputCaret = _inputFieldCode.transform.Find("InputField Input Caret").GetComponent<RectTransform>();
                SetCaretPosition();
            }
            // The placeholder is switched off as soon as the field takes focus, before any text is
            // typed.
            if (_inputFieldCode.placeholder.enabled)
            {
                _inputFieldCode.placeholder.enabled = false;
            }
        }
    }

    private void SetCaretPosition()
    {
        _rectTranInputCaret.localPosition = new Vector3(0, INPUTFIELD_CARET_OFFSET, 0);
    }

    private void OnBtnClick(Button btn)
    {
        // Close hides without the click sound that redeem plays.
        if (btn == _btnClose)
        {
            Hide();
        }
        else if (btn == _btnRedeem)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The raw field text is passed on as is, including an empty string when nothing was
            // typed.
            LorroFenAdManager.Instance.Redeem(_inputFieldCode.text);
        }
    }


    public void ShowSuccessTips()
    {
        // _txtTips is null until Init has run.
        if (_txtTips == null)
        {
            return;
        }

        // Nothing is written while hidden, because AfterShow clears the tips line on the next show
        // anyway.
        if (!this.IsVisble)
        {
            return;
        }

        _txtTips.text = LanguageManager.Instance.GetValue(1020004);
        _txtTips.color = Color.green;
    }

    public void ShowFailedTips(string msg)
    {
        if (_txtTips == null)
        {
            return;
        }

        if (!this.IsVisble)
        {
            return;
        }

        // A failure shows the caller's message in red, while a success shows a fixed localized
        // text in green.
        _txtTips.text = msg;
        _txtTips.color = Color.red;
    }
}
