/*
 * One entry in a MainMenuShortSubDialog's list of shorts. It shows the icon, name, cost, up to
 * three stats and lock text, and switches between buy, select, equipped and locked states. Init
 * caches the child widgets and wires the buttons. SetCom binds the item to a JsonShortInfo and its
 * dialog, fills static texts from ShortContent, and subscribes to the dialog's preview and
 * info-change events. Clicks are forwarded to the dialog by short id, and the dialog's events call
 * back into RefreshInfo or RefreshClickChooseTips. Recycle removes the subscriptions, so each
 * SetCom must be matched by one Recycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShortItem : BaseComponet
{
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

    /// <summary>
    /// Grey tint applied to the icon while the short is not owned; white shows the sprite in its
    /// own colours.
    /// </summary>
    private Color _colorIconLock = new Color(0.45490196f, 0.45490196f, 0.45490196f, 1f);
    private Color _colorIconUnlock = Color.white;

    /// <summary>
    /// Three stat rows, filled in order by ShowShortProperty.
    /// </summary>
    private ItemPropertyInfo[] _itemPropertyInfoArray;

    /// <summary>
    /// Both are null until SetCom, yet RefreshInfo, the click handlers and Recycle all dereference
    /// them.
    /// </summary>
    private JsonShortInfo _shortInfo;
    private MainMenuShortSubDialog _shortSubDialog;

    private Text _txtUnlockTitle;
    private Text _txtLock;


    public ShortItem(UIComType type, Transform father) : base(type, father)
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

        _txtUnlockTitle = ComTran.Find("TxtlockTitle").GetComponent<Text>();
        _txtLock = ComTran.Find("Txtlock").GetComponent<Text>();

        // Exactly three slots, so at most three of the four stats can be shown.
        _itemPropertyInfoArray = new ItemPropertyInfo[3];
        Text txtName0 = ComTran.Find("TxtPropertyName_0").GetComponent<Text>();
        Text txtName1 = ComTran.Find("TxtPropertyName_1").GetComponent<Text>();
        Text txtName2 = ComTran.Find("TxtPropertyName_2").GetComponent<Text>();
        Text txtValue0 = ComTran.Find("TxtPropertyValue_0").GetComponent<Text>();
        Text txtValue1 = ComTran.Find("TxtPropertyValue_1").GetComponent<Text>();
        Text txtValue2 = ComTran.Find("TxtPropertyValue_2").GetComponent<Text>();
        _itemPropertyInfoArray[0] = new ItemPropertyInfo(txtName0, txtValue0);
        _itemPropertyInfoArray[1] = new ItemPropertyInfo(txtName1, txtValue1);
        _itemPropertyInfoArray[2] = new ItemPropertyInfo(txtName2, txtValue2);


        // Listeners are cleared first so that calling Init again does not stack duplicate
        // handlers.
        _btnChoose.onClick.RemoveAllListeners();
        _btnBuy.onClick.RemoveAllListeners();
        _btnSelect.onClick.RemoveAllListeners();
        _btnChoose.onClick.AddListener(OnClickToPreview);
        _btnBuy.onClick.AddListener(delegate { OnBtnClick(_btnBuy); });
        _btnSelect.onClick.AddListener(delegate { OnBtnClick(_btnSelect); });
    }

    public override void SetCom()
    {
        base.SetCom();
    }

    public void SetCom(JsonShortInfo jsonShortInfo, MainMenuShortSubDialog shortSubDialog)
    {
        _shortInfo = jsonShortInfo;
        _shortSubDialog = shortSubDialog;
        // Static data for the short comes from ContentManager by id, while the per-player state
        // stays in _shortInfo.
        ShortContent shortContent =
            ContentManager.Instance.FindContent<ShortContent>(_shortInfo.ShortId,
                ContentManager.Instance.DicShortsContents);
        _imgIcon.sprite = UITools.LoadSprite(shortContent.IconPath);
        _txtName.text = LanguageManager.Instance.GetValue(shortContent.NameId);
        _txtBtnSelect.text = LanguageManager.Instance.GetValue(1001014);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1001015);
        // The cost number is appended directly to the localized prefix text.
        _txtCostMoney.text = LanguageManager.Instance.GetValue(1001016) + shortContent.Cost;

        _txtUnlockTitle.text = LanguageManager.Instance.GetValue(1001030);
        // Only ClubLv and GiftBag set _txtLock; for any other condition it keeps its previous
        // text. Example: ClubLv with an UnlockParam of 5 fills message 1001028 with "5".
        switch (shortContent.UnlockCondition)
        {
            case UnlockCondition.ClubLv:
                _txtLock.text = LanguageManager.Instance.GetValueToFormat(1001028,
                    new[] {shortContent.UnlockParam.ToString()});
                break;
            case UnlockCondition.GiftBag:
                _txtLock.text = LanguageManager.Instance.GetValue(1001029);
                break;
        }

        ShowShortProperty(shortContent);
        RefreshInfo();

        // These subscriptions tie the item to the dialog until Recycle. A second SetCom without a
        // Recycle in between would add each handler twice.
        _shortSubDialog.OnChangePreviewEvent += RefreshClickChooseTips;
        _shortSubDialog.OnInfoChangeEvent += RefreshInfo;
    }

    /// <summary>
    /// Not owned and unlocked shows Buy; not owned and locked shows Lock; owned and worn by the
    /// current boxer shows Choosed; any other owned short shows Select.
    /// </summary>
    public void RefreshInfo()
    {
        if (!_shortInfo.IsOwn)
        {
            _goImgLock.SetActive(true);
            _imgIcon.color = _colorIconLock;
            if (_shortInfo.IsUnlock)
            {
                SetDiffBtnVisble(BtnType.Buy);
            }
            else
            {
                SetDiffBtnVisble(BtnType.Lock);
            }
        }
        else
        {
            _goImgLock.SetActive(false);
            _imgIcon.color = _colorIconUnlock;
            if (SaveDataManager.Instance.CurBoxerInfo.ShortId == _shortInfo.ShortId)
            {
                SetDiffBtnVisble(BtnType.Choosed);
            }
            else
            {
                SetDiffBtnVisble(BtnType.Select);
            }
        }
    }

    /// <summary>
    /// Each non-zero stat takes the next free slot, in the fixed order vitality, strength, stamina,
    /// speed. Example: vitality 0, strength 5, stamina 3 and speed 2 fill the slots with strength,
    /// stamina and speed; if all four are non-zero, speed is dropped.
    /// </summary>
    private void ShowShortProperty(ShortContent content)
    {
        int vitality = content.Vitality;
        int strength = content.Strength;
        int stamina = content.Stamina;
        int speed = content.Speed;


        int showIndex = 0;
        if (vitality != 0 && showIndex < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[showIndex].ShowTxt(PropertyType.Vitality, vitality);
            showIndex++;
        }

        if (strength != 0 && showIndex < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[showIndex].ShowTxt(PropertyType.Strength, strength);
            showIndex++;
        }

        if (stamina != 0 && showIndex < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[showIndex].ShowTxt(PropertyType.Stamina, stamina);
            showIndex++;
        }

        if (speed != 0 && showIndex < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[showIndex].ShowTxt(PropertyType.Speed, speed);
            showIndex++;
        }

        // Leftover slots still get a ShowTxt call with Vitality and 0, so every slot is written on
        // each binding.
        for (int i = showIndex; i < _itemPropertyInfoArray.Length; i++)
        {
            _itemPropertyInfoArray[i].ShowTxt(PropertyType.Vitality, 0);
        }
    }

    enum BtnType
    {
        Buy,
        Select,
        Choosed,
        Lock
    }

    /// <summary>
    /// Buy, Select and Choosed each show exactly one of the buy button, the select button or the
    /// chosen marker. Lock shows none of these, and instead shows the lock text together with its
    /// title.
    /// </summary>
    private void SetDiffBtnVisble(BtnType type)
    {
        switch (type)
        {
            case BtnType.Buy:
                _btnBuy.gameObject.SetActive(true);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtLock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Choosed:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(true);
                _txtLock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Select:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(true);
                _goImgChoosed.SetActive(false);
                _txtLock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Lock:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtLock.gameObject.SetActive(true);
                _txtUnlockTitle.gameObject.SetActive(true);
                break;
        }
    }

    public void OnClickToPreview()
    {
        // Only asks the dialog to preview; the highlight comes back through OnChangePreviewEvent
        // into RefreshClickChooseTips.
        _shortSubDialog.PreviewShort(_shortInfo.ShortId);
    }


    /// <summary>
    /// Buy and select only forward the short id. The item's own buttons are redrawn solely through
    /// RefreshInfo, which the dialog's OnInfoChangeEvent calls.
    /// </summary>
    public void OnBtnClick(Button btn)
    {
        if (btn == _btnBuy)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _shortSubDialog.BuyShort(_shortInfo.ShortId);
        }
        else if (btn == _btnSelect)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _shortSubDialog.SelectShort(_shortInfo.ShortId);
        }
    }


    /// <summary>
    /// Every subscribed item receives the previewed id, so only the matching item shows its
    /// highlight.
    /// </summary>
    public void RefreshClickChooseTips(int shortId)
    {
        if (shortId == _shortInfo.ShortId)
        {
            _goImgIsActive.SetActive(true);
        }
        else
        {
            _goImgIsActive.SetActive(false);
        }
    }

    /// <summary>
    /// Must follow a SetCom, because _shortSubDialog is null before one.
    /// </summary>
    public override void Recycle()
    {
        base.Recycle();
        _shortSubDialog.OnChangePreviewEvent -= RefreshClickChooseTips;
        _shortSubDialog.OnInfoChangeEvent -= RefreshInfo;
    }
}
