/*
 * Shows a small notice dialog with a title and one action button. Init finds the controls and
 * wires both buttons. AfterShow sets their localized text again on every show. The join button and
 * the close button do the same thing: play the click sound and hide the dialog. Show and AfterHide
 * only defer to the base dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemovedAdTip : BaseDialog<RemovedAdTip>
{
    private Text _txtTitle;
    private Button _btnClose;


    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin;

    public RemovedAdTip()
    {

    }

    public override void Init()
    {
        base.Init();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();

        _btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnJoin.onClick.AddListener(() => { OnMultBtnClick(_btnJoin); });
    }

    public override void AfterShow()
    {
        base.AfterShow();

        _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016022);
        _txtTitle.text = LanguageManager.Instance.GetValue(1016023);
    }

    /// <summary>
    /// Despite the button's name, joining triggers no purchase here; it only closes the notice.
    /// </summary>
    private void OnMultBtnClick(MultiImageButton btnJoin)
    {
        if (btnJoin == _btnJoin)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }

    private void OnBtnClick(Button btnClose)
    {
        if (btnClose == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }

    public override void Show()
    {
        base.Show();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }
}
