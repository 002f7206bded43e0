/*
 * Shows the player's club summary and a ranking table built from save data. Init looks up each
 * widget under the panel once and hooks the close button and the end of the out animation.
 * AfterShow fills the texts from the language table and save data, then spawns one rank row per
 * club and one award row per rank-score award. RecycleCom returns those spawned rows, so the next
 * AfterShow starts with empty lists. Closing plays the out animation, whose end event hides the
 * dialog, and may show an interstitial ad gated by save-data flags.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using Random = UnityEngine.Random;

public class ClubInfoDialog : BaseDialog<ClubInfoDialog> {


    // 动画
    private const string ANIM_DIALOG_IN = "UI_ClubInfo_In";
    private const string ANIM_DIALOG_OUT = "UI_ClubInfo_Out";

    /// <summary>
    /// Raised by GetRankAward after the save data has recorded the claim, and passes the same award
    /// id.
    /// </summary>
    public delegate void GetRankAwardEventHandle(int rankAwardId);
    public event GetRankAwardEventHandle AfterGetRankAwardEvent;

    
    private Text _txtTitleTop;
    private Text _txtTitleRank;

    private Text _txtClubName;
    private Text _txtClubLvTitle;
    private Text _txtClubLv;
    private Text _txtClubExp;

    private Text _txtClubRank;
    private Text _txtClubScore;

    private Text _txtClubWinRateTitle;
    private Text _txtClubWinRate;

    private Text _txtSuperStarTitle;
    private Text _txtSuperStarWinRate;


    private Image _imgClubFlag;
    private Image _imgClubColor;
    private Image _imgSuperStarBoxer;
    private Image _imgClubExp;

    private Button _btnClose;

    private Animation _anim;
    public CanvasGroup _windowCanavsGroup;

    public Transform _clubRankItemRoot;
    private Transform _rankAwarditemRoot;

    /// <summary>
    /// Rows spawned by this dialog. They are filled in AfterShow and emptied in RecycleCom, so each
    /// show builds a fresh set.
    /// </summary>
    private List<ClubRankInfoItem> _listClubRankInfoItems = new List<ClubRankInfoItem>();
    private List<RankAwardItem> _listRankAwardItems = new List<RankAwardItem>();


    /// <summary>
    /// Widgets are resolved by fixed hierarchy paths. If a child is renamed or moved, Find returns
    /// null and the chained GetComponent call throws.
    /// </summary>
    public override void Init() {
        base.Init();
        _txtTitleTop = PanelTran.Find("Window/Content/TxtTitle1").GetComponent<Text>();
        _txtTitleRank = PanelTran.Find("Window/Content/TxtTitle2").GetComponent<Text>();

        _txtClubName = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtClubName").GetComponent<Text>();
        _txtClubLvTitle = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel").GetComponent<Text>();
        _txtClubLv = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel/Level").GetComponent<Text>();
        _txtClubExp = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel/Level/Exp").GetComponent<Text>();

        _txtClubRank = PanelTran.Find("Window/Content/ClubInfo/TxtRank").GetComponent<Text>();
        _txtClubScore = PanelTran.Find("Window/Content/ClubInfo/TxtRank/Rank").GetComponent<Text>();

        _txtClubWinRateTitle = PanelTran.Find("Window/Content/ClubInfo/TxtClubWinRate").GetComponent<Text>();
        _txtClubWinRate = PanelTran.Find("Window/Content/ClubInfo/TxtClubWinRate/WinRate").GetComponent<Text>();

        _txtSuperStarTitle = PanelTran.Find("Window/Content/ClubInfo/TxtRoleWinRate").GetComponent<Text>();
        _txtSuperStarWinRate = PanelTran.Find("Window/Content/ClubInfo/TxtRoleWinRate/WinRate").GetComponent<Text>();

        _imgClubFlag = PanelTran.Find("Window/Content/ClubInfo/IconClubFlag/ClubLogo").GetComponent<Image>();
        _imgClubColor = PanelTran.Find("Window/Content/ClubInfo/IconClubFlag").GetComponent<Image>();
        _imgSuperStarBoxer = PanelTran.Find("Window/Content/ClubInfo/ImgMask/ImgIcon").GetComponent<Image>();
        _imgClubExp = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/LevelBar/Bar").GetComponent<Image>();

        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        _windowCanavsGroup = PanelTran.Find("Window").GetComponent<CanvasGroup>();

        _clubRankItemRoot = PanelTran.Find("Window/Content/Scroll View/Viewport/Content");
        _rankAwarditemRoot = PanelTran.Find("Window/Content/RankGiftInfo");


        _anim = PanelTran.GetComponent<Animation>();
        // The event placed at 1f on the out clip is what hides the dialog. Use PlayAnimDialogOut
        // rather than Hide so that the closing animation plays before the panel goes away.
        AnimationEventLoader eventLoader = AnimationEventLoader.BuildBind(_anim, false);
        eventLoader.AddEvent(_anim.GetClip(ANIM_DIALOG_OUT), 1f, OnAnimDialogOutEnd);

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }


    




    public override void AfterShow() {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);



        //国际化
        _txtTitleTop.text = LanguageManager.Instance.GetValue(1009001);
        _txtTitleRank.text = LanguageManager.Instance.GetValue(1009007);

        _txtClubRank.text = LanguageManager.Instance.GetValue(1009014);
        _txtClubLvTitle.text = LanguageManager.Instance.GetValue(1009003);
        _txtClubWinRateTitle.text = LanguageManager.Instance.GetValue(1009004);
        _txtSuperStarTitle.text = LanguageManager.Instance.GetValue(1009005);

        _txtClubName.text = SaveDataManager.Instance.CurClubName;
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
        // The fill ratio is current exp over the exp needed for the next level. For example, 30 /
        // 120 gives a bar filled to 0.25.
        _imgClubExp.fillAmount = (float)SaveDataManager.Instance.CurClubExp / (float)SaveDataManager.Instance.CurUpClubExp;

        _txtClubScore.text = SaveDataManager.Instance.CurClubScore.ToString();
        _txtClubExp.text = LanguageManager.Instance.GetValueToFormat(1009008, SaveDataManager.Instance.CurClubExp.ToString(), SaveDataManager.Instance.CurUpClubExp.ToString());

        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);
        _imgClubFlag.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);


        // 俱乐部胜率
        int win;
        int total;
        SaveDataManager.Instance.GetClubWinAndTotalCount(out win, out total);
        // With no matches recorded, a placeholder text replaces the rate so no division by zero
        // happens, and a tracking event is sent.
        if (total == 0) {
            _txtClubWinRate.text = LanguageManager.Instance.GetValue(1009009);
            AlneNorAdManager.Instance.TrackEvent("hvbpxz");
        } else {
            // The rate is shown as a percentage with one decimal. For example, 7 wins out of 20
            // gives 35.0.
            _txtClubWinRate.text = LanguageManager.Instance.GetValueToFormat(1009011, win.ToString(), ((float)win / (float)total * 100).ToString("F1"));
        }


        // 巨星一战
        JsonBoxerInfo starBoxer = SaveDataManager.Instance.StarBoxerInfo;
        // The boxer icon is set and activated only when the star boxer has at least one win.
        // Otherwise only the placeholder text is written.
        if (starBoxer.TotalCount == 0 || starBoxer.WinCount == 0) {
            _txtSuperStarWinRate.text = LanguageManager.Instance.GetValue(1009010);
        } else {
            _txtSuperStarWinRate.text = LanguageManager.Instance.GetValueToFormat(1009006, starBoxer.WinCount.ToString(), ((float)starBoxer.WinCount / (float)starBoxer.TotalCount * 100).ToString("F1"));
            var boxerContent = ContentManager.Instance.FindContent<BoxerContent>(starBoxer.BoxerId, ContentManager.Instance.DicBoxerContents);
            _imgSuperStarBoxer.sprite = UITools.LoadSprite(boxerContent.IconPath);
            _imgSuperStarBoxer.gameObject.SetActive(true);
        }

        // 创建数据
        List<ClubRankInfoItemData> listData = new List<ClubRankInfoItemData>();

        // The player's own club is built from the save data and added alongside every enemy club,
        // so it is ranked among them.
        ClubRankInfoItemData myClubData = new ClubRankInfoItemData(SaveDataManager.Instance.JsonSaveData);
        listData.Add(myClubData);

        for (int i = 0; i < SaveDataManager.Instance.EnemyClubInfos.Length; i++)
        {
            ClubRankInfoItemData data = new ClubRankInfoItemData(SaveDataManager.Instance.EnemyClubInfos[i]);
            listData.Add(data);
        }

        // ScoreCompare decides the order. The loop below numbers rows in that sorted order, so the
        // entry at index i is shown as rank i + 1.
        listData.Sort(new ClubRankInfoItemData.ScoreCompare());

        for (int i = 0; i < listData.Count; i++) {
            ClubRankInfoItem item = new ClubRankInfoItem(UIComType.ClubRankInfoItem, _clubRankItemRoot);
            _listClubRankInfoItems.Add(item);
            item.SetCom(i + 1, listData[i]);
            item.SetVisble(true);
        }



        JsonRankScoreAwardInfo[] awardInfos = SaveDataManager.Instance.RankScoreAwardInfos;
        for (int i = 0; i < awardInfos.Length; i++) {
            RankAwardItem item = new RankAwardItem(UIComType.RankAwardItem, _rankAwarditemRoot);
            item.SetCom(awardInfos[i]);
            item.SetVisble(true);
            _listRankAwardItems.Add(item);

        }


    }
    /// <summary>
    /// Records the claim in save data first and then notifies listeners, so handlers already see
    /// the updated state.
    /// </summary>
    public void GetRankAward(int rankAwardid) {
        SaveDataManager.Instance.GetRankScoreAward(rankAwardid);
        if (AfterGetRankAwardEvent != null) {
            AfterGetRankAwardEvent(rankAwardid);
        }
    }


    public override void AfterHide() {
        base.AfterHide();


    }

    /// <summary>
    /// Recycles every spawned row and clears both lists. Without this, the next AfterShow would
    /// append a second set of rows.
    /// </summary>
    public override void RecycleCom() {
        base.RecycleCom();
        for (int i = 0; i < _listClubRankInfoItems.Count; i++)
        {
            _listClubRankInfoItems[i].Recycle();
        }
        _listClubRankInfoItems.Clear();

        for (int i = 0; i < _listRankAwardItems.Count; i++) {
            _listRankAwardItems[i].Recycle();
        }
        _listRankAwardItems.Clear();

    }






    // 动画

    public void PlayAnimDialogIn() {
        // Show runs before the in clip so the panel is active while it plays. Raycasts are turned
        // back on because PlayAnimDialogOut turned them off.
        Show();
        _anim.Play(ANIM_DIALOG_IN);

        _windowCanavsGroup.blocksRaycasts = true;
    }
    public void PlayAnimDialogOut() {

        _anim.Play(ANIM_DIALOG_OUT);
        // Raycasts are turned off immediately so the window ignores clicks while it animates out.
        // Hide is called later by the out clip's end event.
        _windowCanavsGroup.blocksRaycasts = false;
    }



    private void OnAnimDialogOutEnd() {
        Hide();
    }


    private void OnBtnClick(Button btn) {
        if (btn == _btnClose) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayAnimDialogOut();

            // When both save-data flags are set, closing skips the ad. Otherwise the interstitial
            // is shown, and the two calls at the end update those flags.
            if (SaveDataManager.Instance.GetShowInterstitialOneTimePerDay && SaveDataManager.Instance.IsSameDayCloseClubInfo)
            {
                return;
            }

            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_CLUBINFO);
            Debug.Log("插屏");
            AlneNorAdManager.Instance.TrackEvent("9zkgs8");

            SaveDataManager.Instance.SetShowInterstitialOneTimePerDay();
            SaveDataManager.Instance.RefreshCloseClubShowInt();
        }
    }
}
