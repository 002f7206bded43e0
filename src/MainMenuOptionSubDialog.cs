/*
 * Runs the options dialog: sound and music toggles, a language picker, Redeem, About Us and no-ads
 * buttons, and a native ad for non-VIP players. Init looks up every widget by its hierarchy path
 * and routes all button clicks to two dispatchers that compare the clicked button by reference.
 * AfterShow fills the localized texts, reads the current settings and adds Update to the UI timer;
 * AfterHide removes it and hides the native ad. Sound and music changes are written at once, but
 * the language choice is only staged in _temLanguageType and applied on close, when a change
 * reloads the main menu scene.
 */
using SceneMoudle;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuOptionSubDialog : BaseDialog<MainMenuOptionSubDialog>
{
    /// <summary>
    /// Labels for the staged language are literal strings rather than localization keys, so each
    /// language name is always shown in its own script.
    /// </summary>
    private const string LANGUGE_BTN_TXT_ENGLISH = "English";
    private const string LANGUGE_BTN_TXT_CHINESE = "简体中文";

    /// <summary>
    /// Sprite paths passed to UITools.LoadSprite by ShowCurLanguageSetting, one per supported
    /// language.
    /// </summary>
    private const string PATH_LANGUAGE_ICON_ENGLISH = "UISprites/Icon_Language_English";
    private const string PATH_LANGUAGE_ICON_CHINESE = "UISprites/Icon_Language_Chinese";

    private Text _txtTitle;
    private Text _txtSoundTitle;
    private Text _txtMusicTitle;
    private Text _txtLanguageTitle;

    private Text _txtBtnSound;
    private Text _txtBtnMusic;
    private Text _txtBtnLanguage;
    private Image _imgLanguageIcon;

    private MultiImageButton _btnSoundSwitch;
    private MultiImageButton _btnMusicSwitch;
    private MultiImageButton _btnLanguageChange;
    private Button _btnClose;

    /// <summary>
    /// Staged language: copied from LanguageManager on each show, flipped by the language button,
    /// and compared with the active language when the dialog closes.
    /// </summary>
    private LanguageType _temLanguageType;

    private MultiImageButton _btnRedeem;
    private MultiImageButton _btnAboutUs;
    private Text _txtBtnRedeem;
    private Text _txtBtnAboutUs;

    private MultiImageButton _btnNoAds;

    /// <summary>
    /// Anchor for the native ad; AfterShow passes its RectTransform width and height and its world
    /// x and y to ShowNative.
    /// </summary>
    private Transform _advRectTran;
    public MainMenuOptionSubDialog() { }

    public override void Init()
    {
        base.Init();

        // These paths must match the prefab hierarchy: Find returns null for a missing node, and
        // calling GetComponent on that null throws, so renaming a node breaks Init.
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtSoundTitle = PanelTran.Find("Window/Content/ContentList/SoundSwitch/TxtName").GetComponent<Text>();
        _txtMusicTitle = PanelTran.Find("Window/Content/ContentList/MusicSwitch/TxtName").GetComponent<Text>();
        _txtLanguageTitle = PanelTran.Find("Window/Content/ContentList/LanguageSwitch/TxtName").GetComponent<Text>();

        _txtBtnSound = PanelTran.Find("Window/Content/ContentList/SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = PanelTran.Find("Window/Content/ContentList/MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnLanguage = PanelTran.Find("Window/Content/ContentList/LanguageSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();


        _btnSoundSwitch = PanelTran.Find("Window/Content/ContentList/SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnMusicSwitch = PanelTran.Find("Window/Content/ContentList/MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnLanguageChange = PanelTran.Find("Window/Content/ContentList/LanguageSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _imgLanguageIcon = PanelTran.Find("Window/Content/ContentList/LanguageSwitch/BtnSwitch/ImgIcon").GetComponent<Image>();

        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();

        _btnAboutUs = PanelTran.Find("Window/Content/ContentList/AboutUs/BtnAboutUs").GetComponent<MultiImageButton>();
        _btnRedeem = PanelTran.Find("Window/Content/ContentList/RedeemCenter/BtnRedeem").GetComponent<MultiImageButton>();
        _txtBtnRedeem = PanelTran.Find("Window/Content/ContentList/RedeemCenter/BtnRedeem/TxtBtn").GetComponent<Text>();
        _txtBtnAboutUs = PanelTran.Find("Window/Content/ContentList/AboutUs/BtnAboutUs/TxtBtn").GetComponent<Text>();

        _btnNoAds = PanelTran.Find("Window/Content/ContentList/NoAD/BtnNoAD").GetComponent<MultiImageButton>();
        _advRectTran = PanelTran.Find("Window/Content/ADV");
        // Each lambda captures its own button, so the shared dispatcher can tell which one was
        // clicked by reference equality.
        _btnSoundSwitch.onClick.AddListener(() => { OnMulBtnClick(_btnSoundSwitch); });
        _btnMusicSwitch.onClick.AddListener(() => { OnMulBtnClick(_btnMusicSwitch); });
        _btnLanguageChange.onClick.AddListener(() => { OnMulBtnClick(_btnLanguageChange); });

        _btnRedeem.onClick.AddListener(() => { OnMulBtnClick(_btnRedeem); });
        _btnAboutUs.onClick.AddListener(() => { OnMulBtnClick(_btnAboutUs); });

        // The close control is a plain Button, so it goes to OnBtnClick instead of the
        // MultiImageButton dispatcher.
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnNoAds.onClick.AddListener(() => { OnMulBtnClick(_btnNoAds); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1018001);
        _txtMusicTitle.text = LanguageManager.Instance.GetValue(1018002);
        _txtSoundTitle.text = LanguageManager.Instance.GetValue(1018003);
        _txtLanguageTitle.text = LanguageManager.Instance.GetValue(1018004);

        // Resetting the staged value on every show makes the picker start from the language that
        // is active now.
        _temLanguageType = LanguageManager.Instance.CurLanguageType;

        ShowSoundSwitch();
        ShowMusicSwitch();
        ShowCurLanguageSetting();
        // The About Us and Redeem rows are hidden on show; CheckToShowAboutUs then shows About Us
        // when the SDK's "kefu" switch is on.
        _btnAboutUs.transform.parent.gameObject.SetActive(false);
        _btnRedeem.transform.parent.gameObject.SetActive(false);
        CheckToShowAboutUs();
        // VIP players get neither the native ad nor its tracking events.
        if (!SaveDataManager.Instance.IsVip)
        {
            AlneNorAdManager.Instance.ShowNative(_advRectTran.GetComponent<RectTransform>().rect.width, _advRectTran.GetComponent<RectTransform>().rect.height, _advRectTran.position.x, _advRectTran.position.y, AlneNorSdk.PAGE_LOADING);
            AlneNorAdManager.Instance.TrackEvent("kzaegf");
            AlneNorAdManager.Instance.TrackEvent("gz6jog");
        }
        _txtBtnRedeem.text = LanguageManager.Instance.GetValue(1018005);
        _txtBtnAboutUs.text = LanguageManager.Instance.GetValue(1018006);

        // Update runs on every UI timer tick while the dialog is shown; AfterHide removes it, so
        // each show must be matched by one hide or Update would be subscribed twice.
        UITimerManager.Instance.UpdateDelegateEvent += Update;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        // HideNative is called for VIP players too, even though AfterShow showed them no ad.
        AlneNorAdManager.Instance.HideNative();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    public override void Update()
    {
        base.Update();
        // PlayerPrefs.GetInt returns 0 when the key is missing; once "PauseLogo" is 1 the no-ads
        // button is deactivated, and nothing in this class turns it back on.
        if (PlayerPrefs.GetInt("PauseLogo") == 1)
        {
            _btnNoAds.gameObject.SetActive(false);
        }
    }

    private void ShowCurLanguageSetting()
    {
        // A language other than English or Chinese matches no case and leaves the label and icon
        // as they were.
        switch (_temLanguageType)
        {
            case LanguageType.English:
                _txtBtnLanguage.text = LANGUGE_BTN_TXT_ENGLISH;
                _imgLanguageIcon.sprite = UITools.LoadSprite(PATH_LANGUAGE_ICON_ENGLISH);
                break;
            case LanguageType.Chinese:
                _txtBtnLanguage.text = LANGUGE_BTN_TXT_CHINESE;
                _imgLanguageIcon.sprite = UITools.LoadSprite(PATH_LANGUAGE_ICON_CHINESE);
                break;
        }
    }

    /// <summary>
    /// Changes only the staged value. Example: with Chinese active, one click stages English and a
    /// second click stages Chinese again, so closing then reloads nothing. Any other language type
    /// matches no case and is left unchanged.
    /// </summary>
    public void ChangeTemLanguage()
    {
        switch (_temLanguageType)
        {
            case LanguageType.Chinese:
                _temLanguageType = LanguageType.English;
                ShowCurLanguageSetting();
                break;
            case LanguageType.English:
                _temLanguageType = LanguageType.Chinese;
                ShowCurLanguageSetting();
                break;
        }
    }

    /// <summary>
    /// Both branches differ only in the flag, so the label always mirrors
    /// SoundManager.Instance.MusicIsOn.
    /// </summary>
    private void ShowMusicSwitch()
    {
        if (SoundManager.Instance.MusicIsOn)
        {
            SetSwitchText(_txtBtnMusic, true);
        }
        else
        {
            SetSwitchText(_txtBtnMusic, false);
        }
    }

    private void ShowSoundSwitch()
    {
        if (SoundManager.Instance.SoundIsOn)
        {
            SetSwitchText(_txtBtnSound, true);
        }
        else
        {
            SetSwitchText(_txtBtnSound, false);
        }
    }

    /// <summary>
    /// On-state text comes from localization key 1010006 and off-state text from key 1010007,
    /// shared by the sound and music labels.
    /// </summary>
    private void SetSwitchText(Text txt, bool isOn)
    {
        if (isOn)
        {
            txt.text = LanguageManager.Instance.GetValue(1010006);
        }
        else
        {
            txt.text = LanguageManager.Instance.GetValue(1010007);
        }
    }

    /// <summary>
    /// Flips the persisted music switch through PlayerPrefsTools, then redraws the label through
    /// ShowMusicSwitch.
    /// </summary>
    private void SwitchMusic()
    {
        if (PlayerPrefsTools.MusicSwitchIsOn)
        {
            PlayerPrefsTools.SetMusicSwitch(false);
        }
        else
        {
            PlayerPrefsTools.SetMusicSwitch(true);
        }
        ShowMusicSwitch();
    }

    /// <summary>
    /// Same pattern as SwitchMusic, for the sound-effects switch.
    /// </summary>
    private void SwitchSound()
    {
        if (PlayerPrefsTools.SoundSwitchIsOn)
        {
            PlayerPrefsTools.SetSoundSwitch(false);
        }
        else
        {
            PlayerPrefsTools.SetSoundSwitch(true);
        }
        ShowSoundSwitch();
    }

    /// <summary>
    /// Does nothing when the staged language equals the active one; otherwise it changes the
    /// language and reloads the MainMenu scene so the menu is rebuilt.
    /// </summary>
    public void CheckToChangeLanguage()
    {
        if (_temLanguageType != LanguageManager.Instance.CurLanguageType)
        {
            LanguageManager.Instance.ChangeLanguageType(_temLanguageType);
            SceneManager.Instance.LoadSceneByIndex(SceneType.MainMenu);
        }
    }

    /// <summary>
    /// Each branch first plays the click sound; a button matching no branch is ignored.
    /// </summary>
    private void OnMulBtnClick(MultiImageButton btn)
    {
        if (btn == _btnSoundSwitch)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchSound();      
        }
        else if (btn == _btnMusicSwitch)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchMusic();

        }
        else if (btn == _btnLanguageChange)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            ChangeTemLanguage();
        }
        else if(btn == _btnAboutUs)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<AboutUsDialog>.Instance.Show();
        }


        else if(btn==_btnRedeem)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<RedeemDialog>.Instance.Show();
        }else if(btn==_btnNoAds)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The flag on SuperPackageOrAdvDialog is set before the HasNoadv check, so it changes
            // even when no purchase follows.
            BaseDialog<SuperPackageOrAdvDialog>.Instance.SetSuperPackageOrNoAdv = false;
            AlneNorAdManager.Instance.TrackEvent("o9mt50");
            // Players who already own no-ads get only the click sound and the tracking event, and
            // no purchase starts.
            if (SaveDataManager.Instance.HasNoadv)
            {
                return;
            }
            AlneNorPayProductContent content;
            // Reads _isSuperPackage through _Instance: when it is true product 1001 is looked up,
            // otherwise product 1006 with one extra tracking event, and the found content's Id
            // starts the purchase.
            if (BaseDialog<SuperPackageOrAdvDialog>._Instance._isSuperPackage)
            {
                content = UtilsTools.FindAlneNorPayProductContent(1001);
            }
            else
            {
                content = UtilsTools.FindAlneNorPayProductContent(1006);
                AlneNorAdManager.Instance.TrackEvent("q1kssc");
            }
            AlneNorAdManager.Instance.InPurchasing(content.Id);
        }
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            // The dialog is hidden before the language check, so a scene reload begins after it is
            // closed.
            BaseDialog<MainMenuOptionSubDialog>.Instance.Hide();
            CheckToChangeLanguage();
        }
    }

    /// <summary>
    /// The About Us row follows the SDK switch on every show.
    /// </summary>
    private void CheckToShowAboutUs()
    {
        if (LorroFenAdManager.Instance.CanShowSwich("kefu"))
        {
            _btnAboutUs.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            _btnAboutUs.transform.parent.gameObject.SetActive(false);
        }
    }

}
