/*
 * Fills one ranking row from a ClubRankInfoItemData. Init finds the row's rank, name and score
 * texts, its flag and logo images and its own-club marker under ComTran by child path, and SetCom
 * writes the data into them. Init must run before SetCom, since the fields it uses stay null until
 * then.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the club ranking in ClubInfoDialog: rank, flag, name and score; the player's own
/// club is highlighted.
/// </summary>
public class ClubRankInfoItem : BaseComponet
{
    private Text _txtRank;
    private Text _txtName;
    private Text _txtScore;
    private Image _imgClubColor;
    private Image _imgClubLogo;
    private GameObject _goMyClub;

    public ClubRankInfoItem(UIComType type, Transform father) : base(type, father)
    {
    }

    public override void Init()
    {
        base.Init();
        _txtRank = ComTran.Find("TxtRank").GetComponent<Text>();
        _txtName = ComTran.Find("TxtName").GetComponent<Text>();
        _txtScore = ComTran.Find("TxtScore").GetComponent<Text>();
        _imgClubColor = ComTran.Find("IconClubFlag").GetComponent<Image>();
        // The logo is found by a nested path as a child of the flag object.
        _imgClubLogo = ComTran.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
        _goMyClub = ComTran.Find("ImgMyClub").gameObject;
    }

    public void SetCom(int rank, ClubRankInfoItemData data)
    {
        _txtRank.text = rank.ToString();
        _txtName.text = data.ClubName;
        _txtScore.text = data.Score.ToString();
        _imgClubColor.sprite = UITools.LoadSprite(data.ColorIconPath);
        _imgClubLogo.sprite = UITools.LoadSprite(data.LogoIconPath);
        // The marker is set both ways, so a row shown again with other data drops or gains it.
        _goMyClub.SetActive(data.IsMyClub);
    }
}
