/*
 * Shows a notice dialog with a localized title, description and OK label. Init finds the widgets
 * and gives OK and close the same handler, which plays the click sound and hides the dialog.
 * AfterShow plays the open sound and sets all three texts again on every show.
 */
using UnityEngine.UI;

/// <summary>
/// Notice that no rewarded video is ready, shown instead of a video offer.
/// </summary>
public class BuyTipDiaLog : BaseDialog<BuyTipDiaLog>
{
    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnOk;
    private MultiImageButton _btnOk;
    private Button _btnClose;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _btnOk = PanelTran.Find("Window/Content/BtnOk").GetComponent<MultiImageButton>();
        _txtBtnOk = PanelTran.Find("Window/Content/BtnOk/TxtBtn").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        // OK and close share one handler, so both only close the dialog; neither carries a result
        // back to the caller.
        _btnOk.onClick.AddListener(OnBtnClick);
        _btnClose.onClick.AddListener(OnBtnClick);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        // The texts are set here rather than in Init, so each show picks up the current language.
        _txtTitle.text = LanguageManager.Instance.GetValue(1022001);
        _txtDes.text = LanguageManager.Instance.GetValue(1022002);
        _txtBtnOk.text = LanguageManager.Instance.GetValue(1022003);
    }

    private void OnBtnClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        Hide();
    }
}
