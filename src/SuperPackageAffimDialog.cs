/*
 * Shows an offer window with a title, a top description, three item rows and join and close
 * buttons. Init looks up the labels and buttons under the dialog panel and wires the two clicks.
 * AfterShow fills every text from LanguageManager each time the dialog opens. Either button plays
 * the click sound and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperPackageAffimDialog : BaseDialog<SuperPackageAffimDialog>
{
    private Text _txtTitle;
    private Text _txtDesTop;
    private Button _btnClose;

    private Text _txtMoneyName;
    private Text _txtMoneyDesInfo;

    private Text _txtEneryName;
    private Text _txtEnergyDesInfo;

    private Text _txtNoAdName;
    private Text _txtNoAdDesInfo;

    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin;




    public SuperPackageAffimDialog()
    {
    }


    public override void Init()
    {
        base.Init();
        // Every lookup starts from PanelTran. A missing path makes Find return null, and
        // GetComponent then throws.
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDesTop = PanelTran.Find("Window/Content/TxtInfo1").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();

        _txtMoneyName = PanelTran.Find("Window/Content/ItemMoney/TxtName").GetComponent<Text>();
        _txtMoneyDesInfo = PanelTran.Find("Window/Content/ItemMoney/TxtInfo").GetComponent<Text>();

        _txtEneryName = PanelTran.Find("Window/Content/ItemEnergy/TxtName").GetComponent<Text>();
        _txtEnergyDesInfo = PanelTran.Find("Window/Content/ItemEnergy/TxtInfo").GetComponent<Text>();

        _txtNoAdName = PanelTran.Find("Window/Content/ItemNoAdv/TxtName").GetComponent<Text>();
        _txtNoAdDesInfo = PanelTran.Find("Window/Content/ItemNoAdv/TxtInfo").GetComponent<Text>();

        _btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();



        // Each lambda passes its own button, so the equality checks in the two handlers always
        // match for these listeners.
        _btnJoin.onClick.AddListener(() => { OnMultBtnClick(_btnJoin); });
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });

    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Texts are set after base.AfterShow on every opening rather than once in Init, so they
        // reflect LanguageManager's values at that moment.
        _txtMoneyName.text = LanguageManager.Instance.GetValue(1016004);
        _txtMoneyDesInfo.text = LanguageManager.Instance.GetValue(1016015);

        _txtEneryName.text = LanguageManager.Instance.GetValue(1016005);
        _txtEnergyDesInfo.text = LanguageManager.Instance.GetValue(1016016);

        _txtNoAdName.text = LanguageManager.Instance.GetValue(1016006);
        _txtNoAdDesInfo.text = LanguageManager.Instance.GetValue(1016009);


        _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016022);

        _txtTitle.text = LanguageManager.Instance.GetValue(1016012);
        _txtDesTop.text = LanguageManager.Instance.GetValue(1016023);
    }

    /// <summary>
    /// Plays the click sound and closes the dialog; any other Button passed in is ignored.
    /// </summary>
    private void OnBtnClick(Button btnClose)
    {
        if (btnClose == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }

    /// <summary>
    /// The join button does the same as close: it plays the sound and then calls Hide, with no
    /// other action in this dialog.
    /// </summary>
    private void OnMultBtnClick(MultiImageButton btnJoin)
    {
        if (btnJoin == _btnJoin)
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
