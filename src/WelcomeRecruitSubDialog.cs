/*
 * Init looks up the controls and loads the boxer rows through
 * WelcomeCreateClubSubDialog.FindOptions, and AfterShow sets the texts and draws the current
 * boxer. The one click handler either moves to the next row or hands the chosen id to
 * WelcomeDialog. The index starts at 0 and is kept between shows.
 */
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Last wizard step of WelcomeDialog: pick the first boxer among the ClubCreateConfig boxer rows;
/// Recruit creates the club with everything chosen and closes the wizard.
/// </summary>
public class WelcomeRecruitSubDialog : BaseSubDialog
{
    private Text _txtTitle;
    private Image _imgIcon;
    private Text _txtName;
    private MultiImageButton _btnChange;
    private Text _txtBtnChange;
    private MultiImageButton _btnRecruit;
    private Text _txtBtnRecruit;

    private List<ClubCreateConfigContent> _boxers;
    private int _boxerIndex;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();
        _imgIcon = PanelTran.Find("Boxer/ImgIcon").GetComponent<Image>();
        _txtName = PanelTran.Find("Boxer/TxtName").GetComponent<Text>();
        _btnChange = PanelTran.Find("BtnChange").GetComponent<MultiImageButton>();
        _txtBtnChange = PanelTran.Find("BtnChange/TxtBtn").GetComponent<Text>();
        _btnRecruit = PanelTran.Find("BtnRecruit").GetComponent<MultiImageButton>();
        _txtBtnRecruit = PanelTran.Find("BtnRecruit/TxtBtn").GetComponent<Text>();
        // Loaded once; ShowBoxer needs at least one row to index.
        _boxers = WelcomeCreateClubSubDialog.FindOptions(ClubCreateConfigMemberType.BoxerId);
        _btnChange.onClick.AddListener(() => OnBtnClick(_btnChange));
        _btnRecruit.onClick.AddListener(() => OnBtnClick(_btnRecruit));
    }

    public override void AfterShow()
    {
        base.AfterShow();
        _txtTitle.text = LanguageManager.Instance.GetValue(1006009);
        _txtBtnChange.text = LanguageManager.Instance.GetValue(1006012);
        _txtBtnRecruit.text = LanguageManager.Instance.GetValue(1006010);
        ShowBoxer();
    }

    private void ShowBoxer()
    {
        // A config row holds only the boxer id, so the icon and names come from the boxer table
        // looked up by that id.
        BoxerContent boxer = ContentManager.Instance.FindContent<BoxerContent>(_boxers[_boxerIndex].BoxerId,
            ContentManager.Instance.DicBoxerContents);
        _imgIcon.sprite = UITools.LoadSprite(boxer.IconPath);
        // Chinese uses CnName, and every other language uses Name.
        _txtName.text = LanguageManager.Instance.CurLanguageType == LanguageType.Chinese ? boxer.CnName : boxer.Name;
    }

    private void OnBtnClick(MultiImageButton btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnChange)
        {
            // Wraps round: with 4 boxers, index 3 becomes (3 + 1) % 4 = 0.
            _boxerIndex = (_boxerIndex + 1) % _boxers.Count;
            ShowBoxer();
        }
        else if (btn == _btnRecruit)
        {
            WelcomeDialog welcome = BaseDialog<WelcomeDialog>.Instance;
            // The id is set before CompleteCreate, so creation sees the chosen boxer, and
            // HideRecruit runs only after creation.
            welcome.SetFirstBoxerId(_boxers[_boxerIndex].BoxerId);
            welcome.CompleteCreate();
            welcome.HideRecruit();
        }
    }
}
