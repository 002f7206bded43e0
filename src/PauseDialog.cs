/*
 * Shows the in-match pause menu. On show it writes the localized labels and picks the exit label
 * from the competition type. For non-VIP players it places a native ad over the ADV area, and it
 * shows the music and sound switch states. While the menu is shown, Update is subscribed to
 * UITimerManager so the no-ads button can disappear once a stored flag is set; AfterHide removes
 * both the ad and the subscription. Close resumes play. Exit either returns straight to the main
 * menu in practice, or asks for confirmation before surrendering in a general match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseDialog : BaseDialog<PauseDialog>
{
    private Text _txtPauaseTitle;
    private Text _txtSoundTitle;
    private Text _txtMusicTitle;
    private Text _txtExitGameTitle;

    private MultiImageButton _btnExitGame;
    private MultiImageButton _btnMusic;
    private MultiImageButton _btnSound;

    private Text _txtBtnExitGame;
    private Text _txtBtnMusic;
    private Text _txtBtnSound;
    private Button _btnClose;
    private MultiImageButton _btnNoAds;

    /// <summary>
    /// Empty layout area whose rect size and world position are passed to the native ad call, so
    /// moving it in the prefab moves the ad.
    /// </summary>
    private Transform bgRectTran;
    public PauseDialog() { }

    public override void Init()
    {
        base.Init();
        _txtPauaseTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtSoundTitle = PanelTran.Find("Window/Content/ContentList/SoundSwitch/TxtName").GetComponent<Text>();
        _txtMusicTitle = PanelTran.Find("Window/Content/ContentList/MusicSwitch/TxtName").GetComponent<Text>();
        _txtExitGameTitle = PanelTran.Find("Window/Content/ContentList/ExitSwitch/TxtName").GetComponent<Text>();

        _btnMusic = PanelTran.Find("Window/Content/ContentList/MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnExitGame = PanelTran.Find("Window/Content/ContentList/ExitSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnSound = PanelTran.Find("Window/Content/ContentList/SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>();

        _txtBtnExitGame = PanelTran.Find("Window/Content/ContentList/ExitSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = PanelTran.Find("Window/Content/ContentList/MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnSound = PanelTran.Find("Window/Content/ContentList/SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();

        bgRectTran = PanelTran.Find("Window/Content/ADV");
        _btnNoAds = PanelTran.Find("Window/Content/ContentList/NoAD/BtnNoAD").GetComponent<MultiImageButton>();

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnExitGame.onClick.AddListener(() => OnMultBtnClick(_btnExitGame));
        _btnMusic.onClick.AddListener(() => OnMultBtnClick(_btnMusic));
        _btnSound.onClick.AddListener(() => OnMultBtnClick(_btnSound));
        _btnNoAds.onClick.AddListener(() => OnMultBtnClick(_btnNoAds));
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtMusicTitle.text = LanguageManager.Instance.GetValue(1010003);
        _txtSoundTitle.text = LanguageManager.Instance.GetValue(1010002);
        _txtPauaseTitle.text = LanguageManager.Instance.GetValue(1010001);
        _txtExitGameTitle.text = LanguageManager.Instance.GetValue(1010004);
        // Only General and Practice set the exit label; any other type keeps whatever text the
        // label already had.
        switch (CompetitionManager.Instance.CompetionType)
        {
            case CompetitionType.General:
                _txtBtnExitGame.text = LanguageManager.Instance.GetValue(1010005);
                break;
            case CompetitionType.Practice:
                _txtBtnExitGame.text = LanguageManager.Instance.GetValue(1010009);
                break;
        }

        if (!SaveDataManager.Instance.IsVip)
        {
            // Width and height come from the rect in local units, while x and y are the
            // transform's world position.
            AlneNorAdManager.Instance.ShowNative(bgRectTran.GetComponent<RectTransform>().rect.width, bgRectTran.GetComponent<RectTransform>().rect.height, bgRectTran.position.x, bgRectTran.position.y, AlneNorSdk.PAGE_LOADING);
            AlneNorAdManager.Instance.TrackEvent("elvi3n");
            AlneNorAdManager.Instance.TrackEvent("f6fsky");
        }
        ShowSoundSwitch();
        ShowMusicSwitch();
        // Paired with the removal in AfterHide; without that removal, Update would keep running
        // while hidden and be added again on the next show.
        UITimerManager.Instance.UpdateDelegateEvent += Update;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        AlneNorAdManager.Instance.HideNative();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    /// <summary>
    /// Polled every frame, so the no-ads button hides while the menu is open as soon as the stored
    /// flag becomes 1; GetInt yields 0 when the key is absent, which leaves the button visible.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (PlayerPrefs.GetInt("PauseLogo") == 1)
        {
            _btnNoAds.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示音乐开关
    /// </summary>
    private void ShowMusicSwitch()
    {
        // The label reads SoundManager's state, while SwitchMusic writes PlayerPrefsTools, so
        // after a toggle the text shows whatever SoundManager reports at that point.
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
    /// Picks the text for the on or the off state; the same pair of texts serves both switches.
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
    /// Flips the stored music setting and then refreshes the label through ShowMusicSwitch.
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
    /// Same toggle-and-refresh sequence as SwitchMusic, applied to the sound setting.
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
    /// Resumes the game before hiding, and turns touch input back on only if the competition has
    /// already started; the menu hides at once with no animation.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UtilsTools.ResumeGame();
            if (CompetitionManager.Instance.IsStart)
            {
                CompetitionManager.Instance.SwitchEasyTouch(true);
            }
            Hide();
        }
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {

        if (btn == _btnExitGame)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            switch (CompetitionManager.Instance.CompetionType)
            {
                case CompetitionType.Practice:
                    BackMainMenu();
                    break;
                case CompetitionType.General:
                    // The native ad is removed before the confirmation dialog opens, while the
                    // pause menu itself stays open behind it.
                    AlneNorAdManager.Instance.HideNative();
                    string title = LanguageManager.Instance.GetValue(1010008);
                    AlneNorAdManager.Instance.TrackEvent("8jo4ug");
                    // Surrender runs only on confirmation; null is passed for the other action.
                    BaseDialog<MakeSureDialog>.Instance.SetMakeSureText(title, Surrender, null);
                    // Sets the flag the first time an exit confirmation is requested and writes it
                    // to disk; later requests leave it unchanged.
                    if (PlayerPrefs.GetInt("Pause") == 0)
                    {
                        PlayerPrefs.SetInt("Pause", 1);
                        PlayerPrefs.Save();
                    }
                    break;
            }
        }
        else if (btn == _btnMusic)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchMusic();
        }
        else if (btn == _btnSound)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchSound();
        }
        else if (btn == _btnNoAds)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The flag is set on the package dialog before the ownership check, so it changes even
            // when the method returns early.
            BaseDialog<SuperPackageOrAdvDialog>.Instance.SetSuperPackageOrNoAdv = false;
            AlneNorAdManager.Instance.TrackEvent("dnq4b3");
            // Players who already own no-ads stop here, after the click event has been tracked.
            if (SaveDataManager.Instance.HasNoadv)
            {
                return;
            }
            AlneNorPayProductContent adv;
            // The product id depends on the package dialog's _isSuperPackage field; only the 1006
            // branch tracks the extra event.
            if (BaseDialog<SuperPackageOrAdvDialog>._Instance._isSuperPackage)
            {
                adv = UtilsTools.FindAlneNorPayProductContent(1001);
            }
            else
            {
                adv = UtilsTools.FindAlneNorPayProductContent(1006);
                AlneNorAdManager.Instance.TrackEvent("3e0ztb");
            }
            AlneNorAdManager.Instance.InPurchasing(adv.Id);
            // Disables the button only if the flag is already 1 at this moment; otherwise Update
            // hides the button once the flag changes.
            if (PlayerPrefs.GetInt("PauseLogo") == 1)
            {
                _btnNoAds.interactable = false;
            }
        }
    }

    /// <summary>
    /// Order: record the surrender, simulate the club battle, start loading the main menu, then
    /// resume the game.
    /// </summary>
    private void Surrender()
    {
        CompetitionManager.Instance.Surrender();
        SaveDataManager.Instance.SimulateClubBattle();
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(SceneMoudle.SceneType.MainMenu);

        UtilsTools.ResumeGame();
    }

    /// <summary>
    /// Practice exits load the main menu without recording a surrender.
    /// </summary>
    private void BackMainMenu()
    {
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(SceneMoudle.SceneType.MainMenu);
        UtilsTools.ResumeGame();
    }

}
