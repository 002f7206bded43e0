using UnityEngine.UI;

/// <summary>
/// Shows a reward just granted, with Collect and a video button that doubles it.
/// </summary>
public class BonusDialog : BaseDialog<BonusDialog>
{
    /// <summary>
    /// Callbacks take no arguments; callers capture what they need.
    /// </summary>
    public delegate void OnClickHandle();

    private OnClickHandle _closeHandle;
    private OnClickHandle _doubleHandle;

    private Text _txtTitle;
    private Text _txtDes;
    private Image _imgIcon;
    private MultiImageButton _btnClose;
    private Text _txtBtnClose;
    private MultiImageButton _btnDouble;
    private Text _txtBtnDouble;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _imgIcon = PanelTran.Find("Window/Content/ImgIcon").GetComponent<Image>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<MultiImageButton>();
        _txtBtnClose = PanelTran.Find("Window/Content/BtnClose/TxtBtn").GetComponent<Text>();
        _btnDouble = PanelTran.Find("Window/Content/BtnDouble").GetComponent<MultiImageButton>();
        _txtBtnDouble = PanelTran.Find("Window/Content/BtnDouble/TxtBtn").GetComponent<Text>();
        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnDouble.onClick.AddListener(() => OnBtnClick(_btnDouble));
    }

    /// <summary>
    /// Opens on top showing "name x count". Collect runs closeHandle; the double button, shown
    /// while today's doubles allow it, runs doubleHandle after a finished video and then
    /// closeHandle. closeHandle is expected to hide this dialog.
    /// </summary>
    public void ShowBonusGetItemTips(string iconPath, string name, int count, OnClickHandle closeHandle, OnClickHandle doubleHandle)
    {
        Show();
        SetHierarchy(true);
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _closeHandle = closeHandle;
        _doubleHandle = doubleHandle;
        _imgIcon.sprite = UITools.LoadSprite(iconPath);
        _txtTitle.text = LanguageManager.Instance.GetValue(1013001);
        _txtDes.text = LanguageManager.Instance.GetValueToFormat(1005008, name, count.ToString());
        _txtBtnClose.text = LanguageManager.Instance.GetValue(1013002);
        _txtBtnDouble.text = LanguageManager.Instance.GetValue(1013003);
        PlayerDataManager.Instance.CheckVideoAdAwardBoubleState();
        _btnDouble.gameObject.SetActive(PlayerDataManager.Instance.HaveVideoAdAwardDouble);
    }

    private void OnBtnClick(MultiImageButton btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnClose)
        {
            _closeHandle();
        }
        else if (!AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_DOUBLE))
        {
            BaseDialog<BuyTipDiaLog>.Instance.Show(true);
        }
        else
        {
            AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_DOUBLE, _ =>
            {
                _doubleHandle();
                _closeHandle();
            });
        }
    }
}
