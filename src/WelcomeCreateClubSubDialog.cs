/*
 * Init looks up the controls and loads the flag and colour rows once, and AfterShow fills the
 * texts and draws the current pick each time the step appears. Both change buttons and Next share
 * one click handler, which compares the button it was given. The two indexes start at 0 and are
 * never reset, so a step shown again keeps the last flag and colour.
 */
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Second wizard step of WelcomeDialog: the club's name, flag and colour. The flag and colour
/// buttons step through the ClubCreateConfig rows of their kind; Next hands the choice to
/// WelcomeDialog and moves on to recruiting.
/// </summary>
public class WelcomeCreateClubSubDialog : BaseSubDialog
{
    private Text _txtTitle;
    private Text _txtNameTitle;
    private InputField _inputName;
    private Text _txtFlagTitle;
    private Text _txtColorTitle;
    private MultiImageButton _btnChangeFlag;
    private Text _txtBtnChangeFlag;
    private MultiImageButton _btnChangeColor;
    private Text _txtBtnChangeColor;
    private Image _imgClubColor;
    private Image _imgClubLogo;
    private MultiImageButton _btnNext;
    private Text _txtBtnNext;

    private List<ClubCreateConfigContent> _flags;
    private List<ClubCreateConfigContent> _colors;
    private int _flagIndex;
    private int _colorIndex;

    /// <summary>
    /// The ClubCreateConfig rows of one kind, in table order.
    /// </summary>
    public static List<ClubCreateConfigContent> FindOptions(ClubCreateConfigMemberType type)
    {
        // Static so that the recruit step can reuse it for boxer rows. FindAll returns a new list
        // holding only the rows whose MemberType matches.
        return ContentManager.Instance.DataToList(ContentManager.Instance.DicClubCreateConfigContents)
            .FindAll(content => content.MemberType == type);
    }

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();
        _txtNameTitle = PanelTran.Find("Name/TxtTitle").GetComponent<Text>();
        _inputName = PanelTran.Find("Name/InputName").GetComponent<InputField>();
        _txtFlagTitle = PanelTran.Find("Flag/TxtTitle").GetComponent<Text>();
        _btnChangeFlag = PanelTran.Find("Flag/BtnChange").GetComponent<MultiImageButton>();
        _txtBtnChangeFlag = PanelTran.Find("Flag/BtnChange/TxtBtn").GetComponent<Text>();
        _txtColorTitle = PanelTran.Find("Color/TxtTitle").GetComponent<Text>();
        _btnChangeColor = PanelTran.Find("Color/BtnChange").GetComponent<MultiImageButton>();
        _txtBtnChangeColor = PanelTran.Find("Color/BtnChange/TxtBtn").GetComponent<Text>();
        _imgClubColor = PanelTran.Find("IconClubFlag").GetComponent<Image>();
        _imgClubLogo = PanelTran.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
        _btnNext = PanelTran.Find("BtnNext").GetComponent<MultiImageButton>();
        _txtBtnNext = PanelTran.Find("BtnNext/TxtBtn").GetComponent<Text>();
        // Loaded once here, so rows added to the table later are not seen by this step; each list
        // needs at least one row for ShowFlag to index.
        _flags = FindOptions(ClubCreateConfigMemberType.FlagIconPath);
        _colors = FindOptions(ClubCreateConfigMemberType.ColorIconPath);
        // Each listener passes its own button, so OnBtnClick can tell by reference which one was
        // pressed.
        _btnChangeFlag.onClick.AddListener(() => OnBtnClick(_btnChangeFlag));
        _btnChangeColor.onClick.AddListener(() => OnBtnClick(_btnChangeColor));
        _btnNext.onClick.AddListener(() => OnBtnClick(_btnNext));
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Texts are read again on every show rather than once in Init.
        _txtTitle.text = LanguageManager.Instance.GetValue(1006004);
        _txtNameTitle.text = LanguageManager.Instance.GetValue(1006005);
        _txtFlagTitle.text = LanguageManager.Instance.GetValue(1006006);
        _txtColorTitle.text = LanguageManager.Instance.GetValue(1006007);
        _txtBtnChangeFlag.text = LanguageManager.Instance.GetValue(1006012);
        // Both change buttons use the same text key.
        _txtBtnChangeColor.text = LanguageManager.Instance.GetValue(1006012);
        _txtBtnNext.text = LanguageManager.Instance.GetValue(1006008);
        // Draws from the kept indexes, so the images match whatever was picked before.
        ShowFlag();
    }

    private void ShowFlag()
    {
        _imgClubLogo.sprite = UITools.LoadSprite(_flags[_flagIndex].FlagPath);
        // The colour sprite goes on the backing IconClubFlag image, and the logo on its ClubLogo
        // child.
        _imgClubColor.sprite = UITools.LoadSprite(_colors[_colorIndex].ColorPath);
    }

    /// <summary>
    /// Next needs a name; without one it only shows a notice.
    /// </summary>
    private void OnBtnClick(MultiImageButton btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnChangeFlag)
        {
            // Wraps round: with 3 flags, index 2 becomes (2 + 1) % 3 = 0, the first flag again.
            _flagIndex = (_flagIndex + 1) % _flags.Count;
            ShowFlag();
        }
        else if (btn == _btnChangeColor)
        {
            _colorIndex = (_colorIndex + 1) % _colors.Count;
            ShowFlag();
        }
        else if (btn == _btnNext)
        {
            // Trim strips spaces at both ends, so "  Reds " is passed as "Reds".
            string clubName = _inputName.text.Trim();
            WelcomeDialog welcome = BaseDialog<WelcomeDialog>.Instance;
            welcome.SetClubName(clubName);
            // Hands over the paths of the current rows, not the indexes.
            welcome.SetClubFlagIconPath(_flags[_flagIndex].FlagPath);
            welcome.SetClubColorIconPath(_colors[_colorIndex].ColorPath);
            // Called after the three setters, so WelcomeDialog already holds the name, flag and
            // colour when the step closes.
            welcome.HideCreateClub();
        }
    }
}
