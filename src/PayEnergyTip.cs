/*
 * Shows a small notice dialog with a title and one action button; the action button and the close
 * button both play the click sound and hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayEnergyTip : BaseDialog<PayEnergyTip> {

    private Text _txtTitle;
    private Button _btnClose;
    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin;

    public PayEnergyTip() { }

    public override void Init()
    {
        base.Init();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnJoin.onClick.AddListener(() => OnMultBtnClick(_btnJoin));
    }

    /// <summary>
    /// Uses the same two text keys as PayMoneyTip, so the two dialogs show identical wording.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016022);
        _txtTitle.text = LanguageManager.Instance.GetValue(1016023);
    }

    /// <summary>
    /// The join button only closes the dialog; it starts no purchase or further step.
    /// </summary>
    private void OnMultBtnClick(MultiImageButton btnJoin)
    {
        if(btnJoin == _btnJoin)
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

    /// <summary>
    /// Show and AfterHide only forward to the base dialog and add no behavior.
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }
}
