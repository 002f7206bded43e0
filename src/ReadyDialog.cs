using SceneMoudle;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pre-fight screen after matchmaking: both clubs and fighters face each other under the ready
/// camera while the fight scene waits loaded; Start lets that scene begin the match.
/// </summary>
public class ReadyDialog : BaseDialog<ReadyDialog>
{
    private Text _txtTitle;
    private Text _txtBtnStart;
    private MultiImageButton _btnStart;
    private ReadySide _blue;
    private ReadySide _red;

    private Camera _cameraReady;
    private SceneLoader _loader;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _btnStart = PanelTran.Find("Window/Content/BtnStart").GetComponent<MultiImageButton>();
        _txtBtnStart = PanelTran.Find("Window/Content/BtnStart/TxtBtn").GetComponent<Text>();
        _blue = new ReadySide(PanelTran.Find("Window/Content/Blue"));
        _red = new ReadySide(PanelTran.Find("Window/Content/Red"));
        _btnStart.onClick.AddListener(OnBtnStartClick);
    }

    /// <summary>
    /// The scene's ready camera, which frames the blue and red positions.
    /// </summary>
    public void BindReadyCamera(Camera cameraReady)
    {
        _cameraReady = cameraReady;
    }

    /// <summary>
    /// The finished load of the fight scene, started when Start is pressed.
    /// </summary>
    public void BindLoader(SceneLoader loader)
    {
        _loader = loader;
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _cameraReady.gameObject.SetActive(true);
        _txtTitle.text = LanguageManager.Instance.GetValue(1007001);
        _txtBtnStart.text = LanguageManager.Instance.GetValue(1007002);
        SaveDataManager save = SaveDataManager.Instance;
        _blue.ShowInfo(save.CurClubColorPath, save.CurClubLogoIconPath, save.CurClubName,
            LanguageManager.Instance.CurLanguageType == LanguageType.Chinese ? save.CurBoxerCnName : save.CurBoxerName);
        ClubContent enemyClub = UtilsTools.FindClubContent(save.CurEnemyClubInfo.ClubId);
        _red.ShowInfo(enemyClub.BottomColorPath, enemyClub.LogoIconPath, LanguageManager.Instance.GetValue(enemyClub.NameId), save.CurEnemyName);
        BoxerMainMenuManager.Instance.ShowReadyBoxers();
    }

    private void OnBtnStartClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        Hide();
        _loader.ActiveScene();
    }

    /// <summary>
    /// One side of the screen: club flag and name, fighter name.
    /// </summary>
    private class ReadySide
    {
        private Image _imgClubColor;
        private Image _imgClubLogo;
        private Text _txtClubName;
        private Text _txtBoxerName;

        public ReadySide(Transform root)
        {
            _imgClubColor = root.Find("IconClubFlag").GetComponent<Image>();
            _imgClubLogo = root.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
            _txtClubName = root.Find("TxtClubName").GetComponent<Text>();
            _txtBoxerName = root.Find("TxtBoxerName").GetComponent<Text>();
        }

        public void ShowInfo(string colorPath, string logoPath, string clubName, string boxerName)
        {
            _imgClubColor.sprite = UITools.LoadSprite(colorPath);
            _imgClubLogo.sprite = UITools.LoadSprite(logoPath);
            _txtClubName.text = clubName;
            _txtBoxerName.text = boxerName;
        }
    }
}
