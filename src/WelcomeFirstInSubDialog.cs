/*
 * Init hooks the Start button once, and AfterShow fills the title, description and button text on
 * every show.
 */
using UnityEngine.UI;

/// <summary>
/// First wizard step of WelcomeDialog: the greeting; Start moves on to club creation.
/// </summary>
public class WelcomeFirstInSubDialog : BaseSubDialog
{
    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnStart;
    private MultiImageButton _btnStart;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("TxtDes").GetComponent<Text>();
        _btnStart = PanelTran.Find("BtnStart").GetComponent<MultiImageButton>();
        _txtBtnStart = PanelTran.Find("BtnStart/TxtBtn").GetComponent<Text>();
        // The click sound plays before HideWelcome is called on the WelcomeDialog instance.
        _btnStart.onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<WelcomeDialog>.Instance.HideWelcome();
        });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        _txtTitle.text = LanguageManager.Instance.GetValue(1006001);
        _txtDes.text = LanguageManager.Instance.GetValue(1006002);
        _txtBtnStart.text = LanguageManager.Instance.GetValue(1006003);
    }
}
