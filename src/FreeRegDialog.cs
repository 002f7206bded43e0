using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry prompt for a match: pay the competition cost, or watch a video for free entry while free
/// entries remain.
/// </summary>
public class FreeRegDialog : BaseDialog<FreeRegDialog>
{
    private Button BtnVideo;
    private Button BtnMoney;
    private Text TxTtitle;
    private Text TxtInfo;
    private Button BntClose;
    private Text FReeJOIN;
    private Text PAYmoney;
    private CompetitionCostContent _competitionCostContent;
    private Animation anim;
    private const string ANIM_IN = "UIDialogIn";
    private const string ANIM_OUT = "UIDialogOut";
    public override void Init()
    {
        base.Init();


        BtnVideo = this.PanelTran.Find("Window/Content/Btn/BtnVideo").GetComponent<Button>();
        BtnMoney = this.PanelTran.Find("Window/Content/Btn/BtnMoney").GetComponent<Button>();

        TxTtitle = this.PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        TxtInfo = this.PanelTran.Find("Window/Content/TxtInfo").GetComponent<Text>();

        BntClose = this.PanelTran.Find("Window/BtnClose").GetComponent<Button>();
        FReeJOIN = this.PanelTran.Find("Window/Content/Btn/BtnVideo/TxtBtn").GetComponent<Text>();
        PAYmoney = this.PanelTran.Find("Window/Content/Btn/BtnMoney/TxtBtn").GetComponent<Text>();
        anim = this.PanelTran.GetComponent<Animation>();

        BtnMoney.onClick.AddListener(() => { OnClick(BtnMoney); });

        BtnVideo.onClick.AddListener(() => { OnClick(BtnVideo); });

        BntClose.onClick.AddListener(() => { OnClick(BntClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // The video option stays hidden while MainNum is below 2. After that it shows only when a
        // video is ready and MacthNum is above 0.
        if (PlayerPrefsTools.MainNum < 2)
        {
            BtnVideo.gameObject.SetActive(false);
        }
        else if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.MacthNum > 0)
        {
            BtnVideo.gameObject.SetActive(true);
        }
        else
        {
            BtnVideo.gameObject.SetActive(false);

        }


        // The price comes from the current competition cost. Its text is reused as the argument of
        // the info string.
        _competitionCostContent = UtilsTools.GetCurGeneralCompetitionCostCostContent();

        PAYmoney.text = _competitionCostContent.CostMoney.ToString();
        TxTtitle.text = LanguageManager.Instance.GetValue(4001002);
        TxtInfo.text = LanguageManager.Instance.GetValueToFormat(4001003, PAYmoney.text);
        FReeJOIN.text = LanguageManager.Instance.GetValue(4001004);

        AlneNorAdManager.Instance.TrackEvent("vzm9qr");
    }

    public override void Update()
    {
        base.Update();


    }
    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        // The in and out clips are tied to the canvas show and hide logic, so every Show and Hide
        // plays them.
        anim.Play(ANIM_IN);
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        anim.Play(ANIM_OUT);
    }

    private void OnClick(Button btn)
    {
        if (btn==BtnMoney)
        {
            BaseDialog<MatchInfoDialog>.Instance.Show();
            BaseDialog<MatchInfoDialog>.Instance.SetHierarchy(true);
            AlneNorAdManager.Instance.TrackEvent("y4ufzv");
            AlneNorAdManager.Instance.TrackEvent("3yjlxa", true);
            // Records the first press of paid entry under the "BtnMoney" key, and writes it to
            // disk at once.
            if (PlayerPrefs.GetInt("BtnMoney")==0)
            {
                PlayerPrefs.SetInt("BtnMoney", 1);
                PlayerPrefs.Save();
            }


          
            // No interstitial appears until the guide is complete.
            if (PlayerPrefsTools.IsCompleteGuide)
            {
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_MAIN);
                Debug.Log("插屏");
            }
        }
        if (btn==BtnVideo)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Video readiness and remaining free entries are checked again at click time, since
            // either can change after the dialog opens.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.MacthNum > 0)
            {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, delegate (int onFinish)
                {
                    // The free entry is used up only inside the video callback, not at the click.
                    PlayerPrefsTools.SetMatchNum(PlayerPrefsTools.MacthNum - 1);

                    BaseDialog<MatchInfoDialog>.Instance.Show();
                    BaseDialog<MatchInfoDialog>.Instance.SetHierarchy(true);
                    AlneNorAdManager.Instance.TrackEvent("8ce4re");


                });
            }
        }
        if (btn==BntClose)
        {
            BaseDialog<FreeRegDialog>._Instance.Hide();
        }
    }


}
