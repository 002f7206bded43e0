/*
 * Shows one boxer as a row in the boxer sub-dialog and forwards the player's clicks to that
 * sub-dialog. Init finds the child widgets under ComTran and wires the clicks. SetCom then binds
 * the save record and the sub-dialog, fills the texts from the BoxerContent with the same id and
 * picks a button state. After that the sub-dialog's events refresh the row: OnInfoChangeEvent
 * redraws the ownership state and OnChangePreviewEvent moves the preview highlight. Recycle has to
 * run before the row is bound again, so that no event handlers are left behind.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One boxer row in the boxer sub-dialog. It shows one of four button states and passes preview,
/// buy and select clicks to the sub-dialog by BoxerId.
/// </summary>
public class BoxerItem : BaseComponet
{
    /// <summary>
    /// Each value turns on its own widgets in SetDiffBtnVisble: Buy and Select their buttons,
    /// Choosed its image, and Lock both the unlock title and the unlock text.
    /// </summary>
    private enum BtnType
    {
        Buy,
        Select,
        Choosed,
        Lock
    }

    private GameObject _goImgIsActive;
    private Image _imgIcon;
    private GameObject _goImgLock;
    private Text _txtCostMoney;
    private Text _txtName;
    private MultiImageButton _btnSelect;
    private Text _txtBtnSelect;
    private MultiImageButton _btnBuy;
    private Text _txtBtnBuy;
    private GameObject _goImgChoosed;
    private Button _btnChoose;
    private Text _txtUnlockTitle;
    private Text _txtlock;

    /// <summary>
    /// IsOwn and IsUnlock are read from this record each time RefreshInfo runs, so a refresh shows
    /// whatever the record holds at that moment.
    /// </summary>
    private JsonBoxerInfo _boxerInfo;
    private MainMenuBoxerSubDialog _boxerSubDialog;

    /// <summary>
    /// Unowned boxers are drawn at about half brightness, as unowned gloves are.
    /// </summary>
    private Color _colorIconLock = new Color(0x74 / 255f, 0x74 / 255f, 0x74 / 255f, 1f);
    private Color _colorIconUnlock = Color.white;

    public BoxerItem(UIComType type, Transform father) : base(type, father)
    {
    }

    public override void Init()
    {
        base.Init();
        _goImgIsActive = ComTran.Find("ImgIsActive").gameObject;
        _imgIcon = ComTran.Find("ImgMask/ImgIcon").GetComponent<Image>();
        _goImgLock = ComTran.Find("ImgMask/ImgLock").gameObject;
        _txtCostMoney = ComTran.Find("ImgMask/ImgLock/TxtMoney").GetComponent<Text>();
        _txtName = ComTran.Find("TxtName").GetComponent<Text>();
        _btnSelect = ComTran.Find("BtnSelect").GetComponent<MultiImageButton>();
        _txtBtnSelect = ComTran.Find("BtnSelect/TxtBtn").GetComponent<Text>();
        _btnBuy = ComTran.Find("BtnBuy").GetComponent<MultiImageButton>();
        _txtBtnBuy = ComTran.Find("BtnBuy/TxtBtn").GetComponent<Text>();
        _goImgChoosed = ComTran.Find("ImgChoosed").gameObject;
        _btnChoose = ComTran.Find("BtnChoose").GetComponent<Button>();
        _txtlock = ComTran.Find("Txtlock").GetComponent<Text>();
        _txtUnlockTitle = ComTran.Find("TxtlockTitle").GetComponent<Text>();

        // Clearing the listeners first means a repeated Init on a reused component does not stack
        // handlers that would fire twice per click.
        _btnChoose.onClick.RemoveAllListeners();
        _btnBuy.onClick.RemoveAllListeners();
        _btnSelect.onClick.RemoveAllListeners();
        _btnChoose.onClick.AddListener(OnClickToPreview);
        // Each lambda passes its own button, so OnBtnClick can tell Buy from Select by reference.
        _btnBuy.onClick.AddListener(() => OnBtnClick(_btnBuy));
        _btnSelect.onClick.AddListener(() => OnBtnClick(_btnSelect));
    }

    /// <summary>
    /// Call after Init. Subscribes once to both sub-dialog events; Recycle unsubscribes.
    /// </summary>
    public void SetCom(JsonBoxerInfo boxerInfo, MainMenuBoxerSubDialog boxerSubDialog)
    {
        _boxerInfo = boxerInfo;
        _boxerSubDialog = boxerSubDialog;
        var boxerContent = ContentManager.Instance.FindContent<BoxerContent>(_boxerInfo.BoxerId,
            ContentManager.Instance.DicBoxerContents);
        _imgIcon.sprite = UITools.LoadSprite(boxerContent.IconPath);
        // Only Chinese uses CnName; every other language shows the English Name.
        _txtName.text = LanguageManager.Instance.CurLanguageType == LanguageType.Chinese ? boxerContent.CnName : boxerContent.Name;
        _txtBtnSelect.text = LanguageManager.Instance.GetValue(1001014);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1001015);
        // The price text is the localized prefix followed by the raw Cost, so a Cost of 300 ends
        // in "300".
        _txtCostMoney.text = LanguageManager.Instance.GetValue(1001016) + boxerContent.Cost;
        _txtUnlockTitle.text = LanguageManager.Instance.GetValue(1001030);
        // Only ClubLv and GiftBag set _txtlock; any other condition leaves its text as it was.
        switch (boxerContent.UnlockCondition)
        {
            case UnlockCondition.ClubLv:
                // The club level from UnlockParam fills the template, so a level of 5 is inserted
                // as "5".
                _txtlock.text = LanguageManager.Instance.GetValueToFormat(1001028, boxerContent.UnlockParam.ToString());
                break;
            case UnlockCondition.GiftBag:
                _txtlock.text = LanguageManager.Instance.GetValue(1001029);
                break;
        }

        // RefreshInfo runs before the subscriptions, so the row is right at once instead of
        // waiting for the first event.
        RefreshInfo();
        _boxerSubDialog.OnChangePreviewEvent += RefreshClickChooseTips;
        _boxerSubDialog.OnInfoChangeEvent += RefreshInfo;
    }

    /// <summary>
    /// Not owned: Buy if unlocked, else Lock. Owned: Choosed if it is the current boxer, else
    /// Select.
    /// </summary>
    public void RefreshInfo()
    {
        // The lock overlay, which holds the price, and the dimmed icon follow ownership alone,
        // apart from the button state.
        _goImgLock.SetActive(!_boxerInfo.IsOwn);
        _imgIcon.color = _boxerInfo.IsOwn ? _colorIconUnlock : _colorIconLock;
        if (!_boxerInfo.IsOwn)
        {
            SetDiffBtnVisble(_boxerInfo.IsUnlock ? BtnType.Buy : BtnType.Lock);
        }
        else
        {
            // CurBoxerId is read only here, so after another boxer is selected this row changes
            // from Choosed back to Select only when RefreshInfo runs again.
            SetDiffBtnVisble(SaveDataManager.Instance.CurBoxerId == _boxerInfo.BoxerId ? BtnType.Choosed : BtnType.Select);
        }
    }

    private void SetDiffBtnVisble(BtnType type)
    {
        _btnBuy.gameObject.SetActive(type == BtnType.Buy);
        _btnSelect.gameObject.SetActive(type == BtnType.Select);
        _goImgChoosed.SetActive(type == BtnType.Choosed);
        _txtlock.gameObject.SetActive(type == BtnType.Lock);
        _txtUnlockTitle.gameObject.SetActive(type == BtnType.Lock);
    }

    public void OnClickToPreview()
    {
        _boxerSubDialog.PreviewBoxer(_boxerInfo.BoxerId);
    }

    /// <summary>
    /// Any other button only plays the click sound.
    /// </summary>
    public void OnBtnClick(Button btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnBuy)
        {
            _boxerSubDialog.BuyBoxer(_boxerInfo.BoxerId);
        }
        else if (btn == _btnSelect)
        {
            _boxerSubDialog.SelectBoxer(_boxerInfo.BoxerId);
        }
    }

    /// <summary>
    /// Only the previewed boxer's row shows the highlight.
    /// </summary>
    public void RefreshClickChooseTips(int boxerId)
    {
        _goImgIsActive.SetActive(boxerId == _boxerInfo.BoxerId);
    }

    public override void Recycle()
    {
        base.Recycle();
        // Unsubscribing with the same method groups removes exactly these handlers; without it a
        // recycled row would keep refreshing from its old boxer record.
        _boxerSubDialog.OnChangePreviewEvent -= RefreshClickChooseTips;
        _boxerSubDialog.OnInfoChangeEvent -= RefreshInfo;
    }
}
