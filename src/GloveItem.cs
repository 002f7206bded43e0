/*
 * Shows one glove as a card in a glove selection list. Init caches the child widgets and wires the
 * buttons, and SetCom binds a JsonGloveInfo and its GloveContent row. RefreshInfo then picks one
 * of four button states from ownership, unlock status and the boxer's current glove. Clicks go to
 * the owning MainMenuGloveSubDialog, which previews, buys or selects by glove id. The item
 * subscribes to that dialog's preview and info-change events in SetCom and removes both handlers
 * in Recycle, so Init must run before SetCom, and each SetCom should be matched by a Recycle
 * before the item is bound again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GloveItem : BaseComponet
{
    /// <summary>
    /// Button state shown at the bottom of the card; SetDiffBtnVisble maps each value to one fixed
    /// set of active objects.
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

    /// <summary>
    /// Three name/value text pairs that ShowGloveProperty fills in order; their count caps how many
    /// nonzero stats can appear.
    /// </summary>
    private ItemPropertyInfo[] _itemPropertyInfoArray;

    private JsonGloveInfo _gloveInfo;

    private MainMenuGloveSubDialog _gloveSubDialog;
    private Text _txtUnlockTitle;
    private Text _txtlock;


    /// <summary>
    /// Grey tint, 116/255 on each colour channel, applied to the icon while the glove is not owned.
    /// </summary>
    private Color _colorIconLock = new Color(0x74 / 255f, 0x74 / 255f, 0x74 / 255f, 1f);
    private Color _colorIconUnlock = Color.white;

    public GloveItem(UIComType type, Transform father) : base(type, father)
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
        _txtUnlockTitle=ComTran.Find("TxtlockTitle").GetComponent<Text>();

        _itemPropertyInfoArray = new ItemPropertyInfo[3];
        var txtName0 = ComTran.Find("TxtPropertyName_0").GetComponent<Text>();
        var txtName1 = ComTran.Find("TxtPropertyName_1").GetComponent<Text>();
        var txtName2 = ComTran.Find("TxtPropertyName_2").GetComponent<Text>();
        var txtValue0 = ComTran.Find("TxtPropertyValue_0").GetComponent<Text>();
        var txtValue1 = ComTran.Find("TxtPropertyValue_1").GetComponent<Text>();
        var txtValue2 = ComTran.Find("TxtPropertyValue_2").GetComponent<Text>();
        _itemPropertyInfoArray[0] = new ItemPropertyInfo(txtName0, txtValue0);
        _itemPropertyInfoArray[1] = new ItemPropertyInfo(txtName1, txtValue1);
        _itemPropertyInfoArray[2] = new ItemPropertyInfo(txtName2, txtValue2);

        // Existing listeners are cleared first so that calling Init again does not stack duplicate
        // handlers on the same buttons.
        _btnChoose.onClick.RemoveAllListeners();
        _btnBuy.onClick.RemoveAllListeners();
        _btnSelect.onClick.RemoveAllListeners();
        _btnChoose.onClick.AddListener(OnClickToPreview);
        // Both buttons route through OnBtnClick, which tells them apart by reference;
        // MultiImageButton is passed where Button is expected, so it is a Button subclass.
        _btnBuy.onClick.AddListener(() => OnBtnClick(_btnBuy));
        _btnSelect.onClick.AddListener(() => OnBtnClick(_btnSelect));

    }

    public override void SetCom()
    {
        base.SetCom();
    }

    public void SetCom(JsonGloveInfo jsonGloveInfo, MainMenuGloveSubDialog gloveSubDialog)
    {
        _gloveInfo = jsonGloveInfo;
        _gloveSubDialog = gloveSubDialog;
        // The glove's static data is looked up by id; the icon, name, cost and unlock text all
        // come from this row.
        var gloveContent = ContentManager.Instance.FindContent<GloveContent>(_gloveInfo.GloveId,
            ContentManager.Instance.DicGlovesContents);
        _imgIcon.sprite = UITools.LoadSprite(gloveContent.IconPath);
        _txtName.text = LanguageManager.Instance.GetValue(gloveContent.NameId);
        _txtBtnSelect.text = LanguageManager.Instance.GetValue(1001014);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1001015);

        // The cost label is the localized prefix followed directly by the Cost number, with no
        // separator added here.
        _txtCostMoney.text = LanguageManager.Instance.GetValue(1001016)+gloveContent.Cost;
        _txtUnlockTitle.text = LanguageManager.Instance.GetValue(1001030);
        // Only ClubLv and GiftBag set the unlock text; any other condition leaves whatever text
        // the label already held.
        switch (gloveContent.UnlockCondition)
        {
            case UnlockCondition.ClubLv:
                _txtlock.text = LanguageManager.Instance.GetValueToFormat(1001028, gloveContent.UnlockParam.ToString());
                break;
            case UnlockCondition.GiftBag:
                _txtlock.text = LanguageManager.Instance.GetValue(1001029);
                break;
        }

        ShowGloveProperty(gloveContent);

        RefreshInfo();
        // Subscribed after the first RefreshInfo so the card is already correct before any event
        // arrives; Recycle removes both handlers.
        _gloveSubDialog.OnChangePreviewEvent += RefreshClickChooseTips;
        _gloveSubDialog.OnInfoChangeEvent += RefreshInfo;

      
    }

    /// <summary>
    /// Decision table: not owned and unlocked gives Buy, not owned and locked gives Lock, owned and
    /// equipped on CurBoxerInfo gives Choosed, and owned otherwise gives Select. Ownership is
    /// checked first, so IsUnlock is ignored once the glove is owned.
    /// </summary>
    public void RefreshInfo()
    {
        if (!_gloveInfo.IsOwn)
        {
            _goImgLock.SetActive(true);
            _imgIcon.color = _colorIconLock;
            if (_gloveInfo.IsUnlock)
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
            if (SaveDataManager.Instance.CurBoxerInfo.GloveId == _gloveInfo.GloveId)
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
    /// Writes nonzero stats into the slots in the fixed order vitality, strength, stamina, speed,
    /// skipping zeros. Example: 0, 5, 3, 2 fills slot 0 with Strength 5, slot 1 with Stamina 3 and
    /// slot 2 with Speed 2. With all four nonzero, speed is dropped because showIndex has already
    /// reached 3.
    /// </summary>
    private void ShowGloveProperty(GloveContent content)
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

        // Each slot left over after the nonzero stats receives Vitality with value 0, so no slot
        // keeps text from an earlier binding.
        for (int i = showIndex; i < _itemPropertyInfoArray.Length; i++)
        {
            _itemPropertyInfoArray[i].ShowTxt(PropertyType.Vitality, 0);
        }
    }

    /// <summary>
    /// Every case sets all five objects explicitly, so the result does not depend on the state
    /// shown before.
    /// </summary>
    private void SetDiffBtnVisble(BtnType type)
    {
        switch (type)
        {
            case BtnType.Buy:
                _btnBuy.gameObject.SetActive(true);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtlock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Choosed:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(true);
                _txtlock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Select:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(true);
                _goImgChoosed.SetActive(false);
                _txtlock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Lock:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtlock.gameObject.SetActive(true);
                _txtUnlockTitle.gameObject.SetActive(true);
                break;
        }
    }

    public void OnClickToPreview()
    {
        _gloveSubDialog.PreviewGlove(_gloveInfo.GloveId);
    }

    public void OnBtnClick(Button btn)
    {
        if (btn == _btnBuy)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _gloveSubDialog.BuyGlove(_gloveInfo.GloveId);
        }
        else if (btn == _btnSelect)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _gloveSubDialog.SelectGlove(_gloveInfo.GloveId);
        }
    }

    /// <summary>
    /// Called with the previewed glove id; only the card whose id matches turns its highlight on,
    /// and every other subscribed card turns it off.
    /// </summary>
    public void RefreshClickChooseTips(int gloveId)
    {
        if (gloveId == _gloveInfo.GloveId)
        {
            _goImgIsActive.SetActive(true);
        }
        else
        {
            _goImgIsActive.SetActive(false);
        }
    }

    public override void Recycle()
    {
        base.Recycle();
        _gloveSubDialog.OnChangePreviewEvent -= RefreshClickChooseTips;
        _gloveSubDialog.OnInfoChangeEvent -= RefreshInfo;
    }
}
