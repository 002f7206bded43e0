/*
 * Offers two ways to open the match dialog: a money button labelled with the current competition
 * cost, or a rewarded video. AfterShow decides whether the video button appears and fills the
 * texts from the cost content. Both paths end by showing MatchInfoDialog on top. The canvas show
 * and hide hooks play the in and out animations.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeRegDialog : BaseDialog<FreeRegDialog>
{
    private Button _btnVideo;
    private Button _btnMoney;
    private Text _txtTitle;
    private Text _txtInfo;
    private Button _btnClose;
    private Text _txtBtnVideo;
    private Text _txtBtnMoney;
    private CompetitionCostContent _competitionCostContent;
    private Animation _anim;
    private const string ANIM_IN = "UIDialogIn";
    private const string ANIM_OUT = "UIDialogOut";
    public override void Init()
    {
        base.Init();


        _btnVideo = PanelTran.Find("Window/Content/Btn/BtnVideo").GetComponent<Button>();
        _btnMoney = PanelTran.Find("Window/Content/Btn/BtnMoney").GetComponent<Button>();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtInfo = PanelTran.Find("Window/Content/TxtInfo").GetComponent<Text>();

        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();
        _txtBtnVideo = PanelTran.Find("Window/Content/Btn/BtnVideo/TxtBtn").GetComponent<Text>();
        _txtBtnMoney = PanelTran.Find("Window/Content/Btn/BtnMoney/TxtBtn").GetComponent<Text>();
        _anim = PanelTran.GetComponent<Animation>();

        _btnMoney.onClick.AddListener(() => { OnClick(_btnMoney); });

        _btnVideo.onClick.AddListener(() => { OnClick(_btnVideo); });

        _btnClose.onClick.AddListener(() => { OnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // The video option stays hidden while MainNum is below 2. After that, it appears only when
        // a main-page video is ready and MacthNum is above zero.
        if (PlayerPrefsTools.MainNum < 2)
        {
            _btnVideo.gameObject.SetActive(false);
        }
        else if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.MacthNum > 0)
        {
            _btnVideo.gameObject.SetActive(true);
        }
        else
        {
            _btnVideo.gameObject.SetActive(false);

        }


        _competitionCostContent = UtilsTools.GetCurGeneralCompetitionCostCostContent();

        // The money button text is also passed as the format argument of the info line, so both
        // show the same cost.
        _txtBtnMoney.text = _competitionCostContent.CostMoney.ToString();
        _txtTitle.text = LanguageManager.Instance.GetValue(4001002);
        _txtInfo.text = LanguageManager.Instance.GetValueToFormat(4001003, _txtBtnMoney.text);
        _txtBtnVideo.text = LanguageManager.Instance.GetValue(4001004);

        AlneNorAdManager.Instance.TrackEvent("vzm9qr");
    }

    public override void Update()
    {
        base.Update();


    }
    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        _anim.Play(ANIM_IN);
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        _anim.Play(ANIM_OUT);
    }

    private void OnClick(Button btn)
    {
        if (btn==_btnMoney)
        {
            BaseDialog<MatchInfoDialog>.Instance.Show();
            BaseDialog<MatchInfoDialog>.Instance.SetHierarchy(true);
            AlneNorAdManager.Instance.TrackEvent("y4ufzv");
            AlneNorAdManager.Instance.TrackEvent("3yjlxa", true);
            // Writes a one-time flag to PlayerPrefs on the first money tap. Later taps leave it at
            // 1.
            if (PlayerPrefs.GetInt("BtnMoney")==0)
            {
                PlayerPrefs.SetInt("BtnMoney", 1);
                PlayerPrefs.Save();
            }


          
            // The interstitial is shown only once the guide is complete.
            if (PlayerPrefsTools.IsCompleteGuide)
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_MAIN);
                Debug.Log("插屏");
            }
        }
        if (btn==_btnVideo)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The video conditions are checked again on click, since ad availability or the count
            // can change after AfterShow ran.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.MacthNum > 0)
            {
                // The completion callback takes one from MacthNum and then opens the match dialog
                // on top. It ignores its int argument.
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, delegate (int onFinish)
                {
                    PlayerPrefsTools.SetMatchNum(PlayerPrefsTools.MacthNum - 1);

                    BaseDialog<MatchInfoDialog>.Instance.Show();
                    BaseDialog<MatchInfoDialog>.Instance.SetHierarchy(true);
                    AlneNorAdManager.Instance.TrackEvent("8ce4re");


                });
            }
        }
        if (btn==_btnClose)
        {
            // Closing only hides this dialog and opens no match dialog.
            BaseDialog<FreeRegDialog>._Instance.Hide();
        }
    }


}
