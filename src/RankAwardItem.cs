/*
 * Shows one rank-score reward tier in the club info dialog in one of three states: already
 * claimed, claimable, or not yet reached. SetCom loads the tier's RankScoreAwardContent by id,
 * fills the texts and icon, and subscribes to ClubInfoDialog's AfterGetRankAwardEvent, which
 * Recycle unsubscribes. The claim button asks ClubInfoDialog to claim by content id, and the info
 * button opens RankAwardInfoDialog with the same content.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankAwardItem : BaseComponet
{
    public enum AwardState
    {
        HaveGet,
        CanGet,
        CantGet,
    }

    /// <summary>
    /// Animation clip played on the glow object only while the reward can be claimed.
    /// </summary>
    private const string ANIM_NAME_CANGET = "UI_ClubGiftLight";
    private Animation _animEffect;
    private Image _imgIcon;

    private Image _imgEffectColor;
    private Text _txtRank;

    private Text _txtInfo;

    private Text _txtGetTips;

    private GameObject _goHaveGet;

    private MultiImageButton _btnGet;

    private MultiImageButton _btnAwardInfo;

    /// <summary>
    /// Dim grey, 125/255 per channel, used on the icon once the reward has been claimed.
    /// </summary>
    private Color _haveGetColor = new Color(0x7d / 255f, 0x7d / 255f, 0x7d / 255f, 1f);

    private JsonRankScoreAwardInfo _awardInfo;

    private RankScoreAwardContent _rankScoreAwardContent;

    public RankAwardItem(UIComType type, Transform father) : base(type, father)
    {
    }

    public override void Init()
    {
        base.Init();
        _animEffect = ComTran.Find("ClubGiftLight").GetComponent<Animation>();
        _imgIcon = ComTran.GetComponent<Image>();
        // The glow object carries both the animation and an Image, whose colour SetCom takes from
        // the content's EffectColor.
        _imgEffectColor = ComTran.Find("ClubGiftLight").GetComponent<Image>();
        _txtRank = ComTran.Find("TxtRank").GetComponent<Text>();
        _txtInfo = ComTran.Find("BtnAwardInfo/TxtInfo").GetComponent<Text>();
        _txtGetTips = ComTran.Find("BtnGet/TxtGet").GetComponent<Text>();
        _goHaveGet = ComTran.Find("ImgChoosed").gameObject;
        _btnGet = ComTran.Find("BtnGet").GetComponent<MultiImageButton>();
        _btnAwardInfo = ComTran.Find("BtnAwardInfo").GetComponent<MultiImageButton>();
        _btnAwardInfo.onClick.AddListener(() => OnMultBtnClick(_btnAwardInfo));
        _btnGet.onClick.AddListener(() => OnMultBtnClick(_btnGet));
    }

    public void SetCom(JsonRankScoreAwardInfo awardInfo)
    {
        _awardInfo = awardInfo;
        _rankScoreAwardContent =
            ContentManager.Instance.FindContent<RankScoreAwardContent>(_awardInfo.RankScoreAwardId,
                ContentManager.Instance.DicRankScoreAwardContents);
        _txtRank.text = _rankScoreAwardContent.RankScore.ToString();
        _txtGetTips.text = LanguageManager.Instance.GetValue(1009013);
        _txtInfo.text = LanguageManager.Instance.GetValue(1009012);
        _imgIcon.sprite = UITools.LoadSprite(_rankScoreAwardContent.IconPath);
        _imgEffectColor.color = _rankScoreAwardContent.EffectColor;
        ShowInfo();
        BaseDialog<ClubInfoDialog>.Instance.AfterGetRankAwardEvent += RefreshShowInfo;
    }

    /// <summary>
    /// HaveGet is checked before IsCanGet, so a claimed reward shows as claimed even if IsCanGet is
    /// still true.
    /// </summary>
    public void ShowInfo()
    {
        if (_awardInfo.HaveGet)
        {
            ShowInfoByState(AwardState.HaveGet);
        }
        else if (_awardInfo.IsCanGet)
        {
            ShowInfoByState(AwardState.CanGet);
        }
        else
        {
            ShowInfoByState(AwardState.CantGet);
        }
    }

    /// <summary>
    /// The event carries only an id. Each subscribed item compares it with its own content Id and,
    /// on a match, re-reads the flags on its stored _awardInfo, since no new data is passed.
    /// </summary>
    public void RefreshShowInfo(int rankAwardId)
    {
        if (rankAwardId == _rankScoreAwardContent.Id)
            ShowInfo();
    }

    /// <summary>
    /// Claimable shows only the claim button and plays the glow. The other two states show the info
    /// button and stop the glow; the claimed state also shows the claimed marker and greys the
    /// icon.
    /// </summary>
    private void ShowInfoByState(AwardState awardState)
    {
        switch (awardState)
        {
            case AwardState.CanGet:
                _btnGet.gameObject.SetActive(true);
                _btnAwardInfo.gameObject.SetActive(false);
                _goHaveGet.gameObject.SetActive(false);
                _imgIcon.color = Color.white;
                _animEffect.Play(ANIM_NAME_CANGET);
                break;
            case AwardState.CantGet:
                _btnGet.gameObject.SetActive(false);
                _btnAwardInfo.gameObject.SetActive(true);
                _goHaveGet.gameObject.SetActive(false);
                _imgIcon.color = Color.white;
                _animEffect.Stop();
                break;
            case AwardState.HaveGet:
                _btnGet.gameObject.SetActive(false);
                _btnAwardInfo.gameObject.SetActive(true);
                _goHaveGet.gameObject.SetActive(true);
                _imgIcon.color = _haveGetColor;
                _animEffect.Stop();
                break;
        }
    }

    public override void Recycle()
    {
        base.Recycle();
        BaseDialog<ClubInfoDialog>.Instance.AfterGetRankAwardEvent -= RefreshShowInfo;
    }

    /// <summary>
    /// Buttons are told apart by reference; the claim request uses the content Id, the same value
    /// that RefreshShowInfo matches against.
    /// </summary>
    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnAwardInfo)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<RankAwardInfoDialog>.Instance.ShowRankAwardInfo(_rankScoreAwardContent);
        }
        else if (btn == _btnGet)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<ClubInfoDialog>.Instance.GetRankAward(_rankScoreAwardContent.Id);
        }
    }
}
