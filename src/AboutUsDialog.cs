/*
 * Shows an about panel with localized headings, contact entries, the app version, and close and
 * exit buttons. Init looks up each widget under PanelTran by path. It also wires the close, exit,
 * QQ, phone and email buttons to one shared handler, which tells them apart by reference.
 * AfterShow fills the texts each time the panel opens. The handler then either hides the panel or
 * hands the contact action to the ad manager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutUsDialog : BaseDialog<AboutUsDialog>
{
    //标题
    Text _txtTitle;

    //公众号
    Text _txtOfficialAccountTitle;
    MultiImageButton _btnOfficialAccount;
    Text _txtBtnOfficialAccount;

    //qq
    Text _txtQQTitle;
    Button _btnQQ;
    Text _txtBtnQQ;

    //电话
    Text _txtTelTitle;
    Button _btnTel;
    Text _txtBtnTel;

    //邮箱
    Text _txtEmailTitle;
    Button _btnEmail;
    Text _txtBtnEmail;

    //版本
    Text _txtVersionTitle;
    Text _txtVersion;

    //关闭
    Button _btnClose;

    //退出游戏
    MultiImageButton _btnExit;
    Text _txtBtnExit;

    public AboutUsDialog()
    {
    }

    public override void Init()
    {
        base.Init();
        // Paths are relative to PanelTran. If a child is missing, Find returns null and the
        // chained GetComponent call throws, so renaming a node in the prefab breaks Init.
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtOfficialAccountTitle = PanelTran.Find("Window/Content/OfficialAccount/TxtTitle").GetComponent<Text>();
        _btnOfficialAccount = PanelTran.Find("Window/Content/OfficialAccount/BtnOfficialAccount")
            .GetComponent<MultiImageButton>();
        _txtBtnOfficialAccount = PanelTran.Find("Window/Content/OfficialAccount/BtnOfficialAccount/TxtBtn")
            .GetComponent<Text>();
        _txtQQTitle = PanelTran.Find("Window/Content/QQ/TxtTitle").GetComponent<Text>();
        _btnQQ = PanelTran.Find("Window/Content/QQ/BtnQQ").GetComponent<Button>();
        _txtBtnQQ = PanelTran.Find("Window/Content/QQ/BtnQQ").GetComponent<Text>();
        _txtTelTitle = PanelTran.Find("Window/Content/Phone/TxtTitle").GetComponent<Text>();
        _btnTel = PanelTran.Find("Window/Content/Phone/BtnPhone").GetComponent<Button>();
        _txtBtnTel = PanelTran.Find("Window/Content/Phone/BtnPhone").GetComponent<Text>();
        _txtEmailTitle = PanelTran.Find("Window/Content/Email/TxtTitle").GetComponent<Text>();
        _btnEmail = PanelTran.Find("Window/Content/Email/BtnEmail").GetComponent<Button>();
        _txtBtnEmail = PanelTran.Find("Window/Content/Email/BtnEmail").GetComponent<Text>();
        _txtVersionTitle = PanelTran.Find("Window/Content/Version/TxtTitle").GetComponent<Text>();
        _txtVersion = PanelTran.Find("Window/Content/Version/TxtVerison").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _btnExit = PanelTran.Find("Window/Content/BtnExit").GetComponent<MultiImageButton>();
        _txtBtnExit = PanelTran.Find("Window/Content/BtnExit/TxtBtn").GetComponent<Text>();
        // Each lambda passes its own button so OnBtnClick can branch by reference. Because
        // MultiImageButton is accepted where a Button parameter is expected, it derives from
        // Button.
        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnExit.onClick.AddListener(() => OnBtnClick(_btnExit));

        _btnQQ.onClick.AddListener(() => OnBtnClick(_btnQQ));
        _btnTel.onClick.AddListener(() => OnBtnClick(_btnTel));
        _btnEmail.onClick.AddListener(() => OnBtnClick(_btnEmail));
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // The texts are reassigned on every show rather than once in Init, so they take whatever
        // LanguageManager returns at the moment the panel opens.
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        //标题
        _txtTitle.text = LanguageManager.Instance.GetValue(1021001);
        //公众号
        _txtOfficialAccountTitle.text = LanguageManager.Instance.GetValue(1021002);

        //QQ
        _txtQQTitle.text = LanguageManager.Instance.GetValue(1021003);
        _txtTelTitle.text = LanguageManager.Instance.GetValue(1021004);
        _txtEmailTitle.text = LanguageManager.Instance.GetValue(1021005);
        _txtVersionTitle.text = LanguageManager.Instance.GetValue(1021006);
        _txtBtnExit.text = LanguageManager.Instance.GetValue(1021007);
        _txtBtnOfficialAccount.text = LanguageManager.Instance.GetValue(1021008);

        _txtBtnQQ.text = "123456789";
        _txtBtnTel.text = "000-00000000";
        _txtBtnEmail.text = "support@contact.example";
        // Application.version is the player version set in the Unity build settings.
        _txtVersion.text = Application.version;
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// Dispatches by reference equality against the cached fields; a button not matched here does
    /// nothing.
    /// </summary>
    void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            // Closing plays no click sound here, unlike the exit branch below.
            Hide();
        }
        else if (btn == _btnExit)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
        else if (btn == _btnQQ)
        {
            // Contact actions are handed to the ad manager singleton, and the panel stays open
            // after them.
            LorroFenAdManager.Instance.SkipQQ("123456789");
        }
        else if (btn == _btnTel)
        {
            LorroFenAdManager.Instance.CallPhone("00000000000");
        }
        else if (btn == _btnEmail)
        {
            LorroFenAdManager.Instance.OpenEmail();
        }
    }
}
