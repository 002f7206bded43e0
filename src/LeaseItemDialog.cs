/*
 * Runs a dialog that offers leasing a glove in exchange for watching a video ad. Showing the
 * canvas restarts the entry clip, whose end event plays a twinkle clip, and closing plays the exit
 * clip, whose end event calls Hide. Each show refills the localized texts, the remaining lease
 * count from local prefs and the glove icon, and sends tracking events. The try button plays a
 * video only when one is available, and the video's callback grants the lease and moves to the
 * next match through the score board dialog.
 */
using UnityEngine;
using UnityEngine.UI;
public class LeaseItemDialog : BaseDialog<LeaseItemDialog>
{
    //标题---租赁狂暴手套
    //内容---狂暴手套：伤害翻倍，体力补充无效成果
    //按钮---看视频免费试玩3场比赛
    //角标---剩余次数

    private Text _txtTitle;
    private Text _txtDes;
    private Image _imgIcon;    
    private MultiImageButton _btnClose;
    private MultiImageButton _btnTry;
    private Text _txtBtnTry;
    private Text _txtResidueNum;
    private Animation _anim;

    /// <summary>
    /// Clip names. The in and out clips get events at time 1.0 in Init, and the twinkle clip is
    /// started by the in clip's event.
    /// </summary>
    private string ANIM_NAME_IN = "UI_BonusDialog_In";
    private string ANIM_NAME_OUT = "UI_BonusDialog_Out";
    private string ANIM_NAME_TWINKLE = "UI_BonusDialog_Twinkle";

    public LeaseItemDialog()
    {
    }

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _imgIcon = PanelTran.Find("Window/Content/ImgIcon").GetComponent<Image>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<MultiImageButton>();
        _btnTry = PanelTran.Find("Window/Content/BtnWatchVideos").GetComponent<MultiImageButton>();
        _txtBtnTry = PanelTran.Find("Window/Content/BtnWatchVideos/TxtBtn").GetComponent<Text>();
        _txtResidueNum = PanelTran.Find("Window/Content/Mark/Text").GetComponent<Text>();

        _anim = PanelTran.GetComponent<Animation>();
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnTry.onClick.AddListener(() => { OnBtnClick(_btnTry); });
        UtilsTools.RebuildInstantiateAnimationClips(_anim);
        AnimationEventLoader animationEventLoader = AnimationEventLoader.BuildBind(_anim, true);
        animationEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_IN), 1.0f, PlayTwinkle);
        animationEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_OUT), 1.0f, Hide);
    }

    public override void CanvasShowLogic() {
        base.CanvasShowLogic();
        // Any running clip is stopped before the entry clip plays, so every show starts from the
        // entry clip.
        if (_anim.isPlaying)
        {
            _anim.Stop();
        }
        _anim.Play(ANIM_NAME_IN);
    }
    
    public override void CanvasHideLogic() {
        base.CanvasHideLogic();
        if (_anim.isPlaying) {
            _anim.Stop();
        }
    }


    public override void AfterShow()
    {
        base.AfterShow();
        //标题---租赁狂暴手套
        _txtTitle.text = LanguageManager.Instance.GetValue(1028003);
        //按钮---看视频免费试玩3场比赛
        _txtBtnTry.text = LanguageManager.Instance.GetValue(1028002);
        //内容---狂暴手套：伤害翻倍，体力补充无效成果
        _txtDes.text = LanguageManager.Instance.GetValue(1028001);
        //角标---剩余次数
        int countRemaining = PlayerPrefsTools.LeaseResidueNum;
        _txtResidueNum.text = countRemaining.ToString();
        GloveContent content = UtilsTools.FindGloveContent(GameConfig.LEASE_GLOVE_ID);
        _imgIcon.sprite = UITools.LoadSprite(content.IconPath);
        // A count of zero or less disables the try button; for example, a stored count of 0 shows
        // "0" on the mark and the button cannot be pressed.
        if (countRemaining <= 0) {
            _btnTry.interactable = false;
        }
        AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_HOME);
        AlneNorAdManager.Instance.TrackEvent("gs8460", true);
        AlneNorAdManager.Instance.TrackEvent("3kpckd", false);

    }

    public override void AfterHide() {
        base.AfterHide();
    }
    /// <summary>
    /// 按钮回调
    /// </summary>
    /// <param name="btn"></param>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            AlneNorAdManager.Instance.TrackEvent("b45nex", true);
            // Closing goes through the exit clip, and Hide is called only from that clip's end
            // event.
            HideByAnim();
        }
        else if (btn == _btnTry) {
            // When no video is available, pressing the button does nothing.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN)) {
                // The lease is given, and the next match reached, only in the video callback.
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, (onFinish) => {
                    AlneNorAdManager.Instance.TrackEvent("e9u7g5", false);
                    PlayerDataManager.Instance.LeaseSuccess();
                    HideByAnim();
                    //下一场比赛
                    BaseDialog<ScoreBoardDialog>.Instance.BtnContinueBackMainMenu();
                });
                AlneNorAdManager.Instance.TrackEvent("30bz2t", true);
            }
        }

    }
    private void PlayTwinkle() {
        _anim.Play(ANIM_NAME_TWINKLE);
    }
    private void HideByAnim()
    {
        _anim.Play(ANIM_NAME_OUT);
    }

}
