/*
 * Runs the offline reward popup. On show it fills the localized texts and sets a fill bar from the
 * stored offline money against a fixed ceiling. It also decides whether the video button or the
 * plain collect button is visible, and lowers a stored offline reward count by one. Collecting
 * adds the money once, or twice after a finished video, and then plays the out animation. Hide is
 * bound to that clip as an event, so the dialog closes only when the clip reaches that event.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfflineRewardDialog : BaseDialog<OfflineRewardDialog>
{
    private const string ANIM_NAME_IN = "UIDialogIn";//动画名称
    /// <summary>
    /// Init attaches Hide to this clip, so every close path in this dialog has to play it rather
    /// than calling Hide directly.
    /// </summary>
    private const string ANIM_NAME_OUT = "UIDialogOut";//动画名称

    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtMoney;
    private Text _txtRewardCeiling;
    private Text _txtCeilingTitle;
    private Image _imgPrecess;
    private MultiImageButton _btnGet;
    private Text _txtBtnGet;
    private MultiImageButton _btnVideo;
    private Text _txtBtnVideo;
    private Button _btnClose;
    private Animation _anim;

    public OfflineRewardDialog() { }

    /// <summary>
    /// Each path must match the prefab's hierarchy exactly; if Find returns null, the GetComponent
    /// call on it throws and the dialog never finishes initializing.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtInfo").GetComponent<Text>();
        _txtMoney = PanelTran.Find("Window/Content/TxtMoney").GetComponent<Text>();
        _txtRewardCeiling = PanelTran.Find("Window/Content/TimeBar/Arrow/TxtFull").GetComponent<Text>();
        _txtCeilingTitle = PanelTran.Find("Window/Content/TimeBar/Arrow/TxtMax").GetComponent<Text>();
        _imgPrecess = PanelTran.Find("Window/Content/TimeBar/Bar").GetComponent<Image>();
        _btnGet = PanelTran.Find("Window/Content/BtnUI/BtnGet").GetComponent<MultiImageButton>();
        _txtBtnGet = PanelTran.Find("Window/Content/BtnUI/BtnGet/TxtBtn").GetComponent<Text>();
        _btnVideo = PanelTran.Find("Window/Content/BtnUI/BtnVideo").GetComponent<MultiImageButton>();
        _txtBtnVideo = PanelTran.Find("Window/Content/BtnUI/BtnVideo/TxtBtn").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();

        _anim = PanelTran.GetComponent<Animation>();

        _btnGet.onClick.AddListener(() => OnBtnClick(_btnGet));
        _btnVideo.onClick.AddListener(() => OnMultBtnClick(_btnVideo));
        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));

        // Clips are rebuilt before the event is bound, so the event is added to the clip instances
        // the Animation component will actually play.
        UtilsTools.RebuildInstantiateAnimationClips(_anim);
        AnimationEventLoader loader = AnimationEventLoader.BuildBind(_anim);
        // Binds Hide to the out clip at position 1, which makes hiding wait for that point of the
        // out animation instead of happening on click.
        loader.AddEvent(_anim.GetClip(ANIM_NAME_OUT), 1, Hide);
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        // Stops any clip still running, for example an unfinished out animation, so the in clip
        // starts cleanly and that clip's Hide event cannot fire on a freshly shown dialog.
        if (_anim.isPlaying)
        {
            _anim.Stop();
        }
        _anim.Play(ANIM_NAME_IN);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        GameConfig.OffOne = false;
        _txtTitle.text = LanguageManager.Instance.GetValue(4002001);
        _txtCeilingTitle.text = LanguageManager.Instance.GetValue(4002006);
        _txtBtnGet.text = LanguageManager.Instance.GetValue(4002005);
        _txtBtnVideo.text = LanguageManager.Instance.GetValue(4002004);
        _txtDes.text = LanguageManager.Instance.GetValue(4002003);
        _txtRewardCeiling.text = GameConfig.OFFLINE_MONEY_COUNT_MAX.ToString();
        _txtMoney.text = PlayerDataManager.Instance.OfflineRewardMoney.ToString();
        // The bar is the ratio of stored money to the ceiling, e.g. 300 of 1200 gives 0.25; Image
        // clamps fillAmount to 0..1, so amounts above the ceiling show a full bar.
        _imgPrecess.fillAmount = PlayerDataManager.Instance.OfflineRewardMoney / (float)GameConfig.OFFLINE_MONEY_COUNT_MAX;
        ShowPayoutButton();
        AlneNorAdManager.Instance.TrackEvent("8tqlrh");
        // The stored count drops on every show, whether or not the player collects afterwards.
        PlayerPrefsTools.SetOfflineNum(PlayerPrefsTools.OfflineRewardNum - 1);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// When no video is available at click time, the click does nothing and the dialog stays open.
    /// </summary>
    public void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnVideo)
        {
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, delegate (int onFinish)
                {
                    AlneNorAdManager.Instance.TrackEvent("jtb2xu");
                    // Doubles the stored amount, e.g. 300 becomes 600; the callback's int argument
                    // is not read.
                    int num = PlayerDataManager.Instance.OfflineRewardMoney + PlayerDataManager.Instance.OfflineRewardMoney;
                    SaveDataManager.Instance.AddMoney(num);
                    HideByAnim();
                    BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, num);
                    PlayerDataManager.Instance.GetOfflineRewardSuccess();
                });

            }
        }
    }

    /// <summary>
    /// Close only plays the out animation, while Get credits the stored amount once, shows the
    /// reward tip and marks the offline reward as collected.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            HideByAnim();
        }
        if (btn == _btnGet)
        {
            int num = PlayerDataManager.Instance.OfflineRewardMoney;
            SaveDataManager.Instance.AddMoney(num);
            HideByAnim();
            BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, num);
            PlayerDataManager.Instance.GetOfflineRewardSuccess();
        }
    }

    private void HideByAnim()
    {
        _anim.Play(ANIM_NAME_OUT);
    }

    /// <summary>
    /// Exactly one of the two buttons is active after this call, chosen by the same video check
    /// that the video click handler repeats later.
    /// </summary>
    private void ShowPayoutButton()
    {
        if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
        {
            _btnVideo.gameObject.SetActive(true);
            _btnGet.gameObject.SetActive(false);
        }
        else
        {
            _btnVideo.gameObject.SetActive(false);
            _btnGet.gameObject.SetActive(true);
        }
    }
}
