/*
 * Shows one shop product, which is either bought through AlneNorAdManager's purchase call or
 * granted free after a rewarded video. The product row is set through the write-only
 * AlneNorSetRechargeContent property. SetCom then shows icons and texts by ProductSort and chooses
 * the free or paid layout by IsFree. The buy button starts a purchase by product id, and the free
 * button plays a video when one is available and grants money or energy in its callback, or
 * otherwise opens BuyTipDiaLog.
 */
using UnityEngine;
using UnityEngine.UI;
public class RechargeItem : BaseComponet
{
    private Text _txtPrice;
    private Text _txtOldPrice;
    private Text _txtBtnBuy;
    private Text _txtGoodsCount;
    private Button _btnBuy;
    private Text _txtTitle;
    private Button _btnFreeGet;
    private Text _txtFreeGet;
    private Transform _transExpend;
    private Transform _transFreeGet;
    private Image _imgHot;
    private Text _txtHot;
    private Image _imgMoney;
    private Image _imgEnergy;
    private Image _imgChoose;
    private Text _txtCheng;
    /// <summary>
    /// Badge under the title, shown only for free products.
    /// </summary>
    private Image freePicture;

    private AlneNorPayProductContent _alneNorRechargeContent;

    /// <summary>
    /// SetCom sets this to true for free Money and Energy products; this class never sets it back
    /// to false.
    /// </summary>
    public bool _isFree = false;

    public RechargeItem(UIComType type, Transform father) : base(type, father)
    {

    }
    public override void Init()
    {
        base.Init();
        _txtTitle = ComTran.Find("title/txttitle").GetComponent<Text>();
        _txtOldPrice = ComTran.Find("TxtPrice/TxtOriginalPrice").GetComponent<Text>();
        _txtGoodsCount = ComTran.Find("TxtPrice/Txt/TxtNumber").GetComponent<Text>();
        _txtBtnBuy = ComTran.Find("BtnBuy/TxtBtnprice").GetComponent<Text>();
        _btnBuy = ComTran.Find("BtnBuy").GetComponent<Button>();
        freePicture = ComTran.Find("title/freepicture").GetComponent<Image>();

        _transFreeGet = ComTran.Find("Free");
        _txtFreeGet = ComTran.Find("Free/BtnFreeGet/btntext").GetComponent<Text>();
        _btnFreeGet = ComTran.Find("Free/BtnFreeGet").GetComponent<Button>();
        _txtCheng = ComTran.Find("TxtPrice/Txt/Text").GetComponent<Text>();
        _imgMoney = ComTran.Find("ImgMoney/ImgParts").GetComponent<Image>();
        _imgEnergy = ComTran.Find("ImgEnergy").GetComponent<Image>();
        _imgChoose = ComTran.Find("TxtPrice/Txt/Img").GetComponent<Image>();
        // Listeners are cleared before adding, so a repeated Init leaves one handler per button.
        _btnBuy.onClick.RemoveAllListeners();
        _btnBuy.onClick.AddListener(() => OnClickBtn(_btnBuy));
        _btnFreeGet.onClick.RemoveAllListeners();
        _btnFreeGet.onClick.AddListener(() => OnClickBtn(_btnFreeGet));
    }
    private void OnCountZero()
    {
        ComGo.SetActive(false);
    }
    /// <summary>
    /// AlneNorSetRechargeContent must be called before this. Otherwise the method only logs.
    /// ProductSort 1 shows the money icon and count, 2 shows the energy icon and count, and 3 shows
    /// the money icon without the count row. Any other value leaves these objects as they were.
    /// </summary>
    public override void SetCom()
    {
        base.SetCom();
        if (_alneNorRechargeContent != null)
        {
            // ProductSort is stored as an int, so each branch compares it against the
            // RechargeDialog.ProductSort enum cast to int.
            if (_alneNorRechargeContent.ProductSort == (int)RechargeDialog.ProductSort.Money)
            {
                _txtCheng.gameObject.SetActive(true);
                _imgMoney.gameObject.SetActive(true);
                _imgChoose.gameObject.SetActive(true);
                _imgEnergy.gameObject.SetActive(false);
                _txtGoodsCount.gameObject.SetActive(true);
                if (_alneNorRechargeContent.IsFree)
                {
                    _isFree = true;
                    // The free text is also set again in the IsFree block below, which covers free
                    // NoAds products as well.
                    _txtFreeGet.text = LanguageManager.Instance.GetValue(1014006);
                }
            }
            else if (_alneNorRechargeContent.ProductSort == (int)RechargeDialog.ProductSort.Energy)
            {
                _txtCheng.gameObject.SetActive(true);
                _imgMoney.gameObject.SetActive(false);
                _imgEnergy.gameObject.SetActive(true);
                _imgChoose.gameObject.SetActive(true);
                _txtGoodsCount.gameObject.SetActive(true);
                if (_alneNorRechargeContent.IsFree)
                {
                    _isFree = true;
                    _txtFreeGet.text = LanguageManager.Instance.GetValue(1014006);
                }
            }
            else if (_alneNorRechargeContent.ProductSort == (int)RechargeDialog.ProductSort.NoAds)
            {
                _txtCheng.gameObject.SetActive(false);
                _imgMoney.gameObject.SetActive(true);
                _imgEnergy.gameObject.SetActive(false);
                _imgChoose.gameObject.SetActive(false);
                _txtGoodsCount.gameObject.SetActive(false);
            }
            // This check runs after the sort switch and applies to every ProductSort, including
            // NoAds. The icon sprite is loaded into both the money and energy images, and the sort
            // branch above decides which of them is visible.
            if (_alneNorRechargeContent.IsFree)
            {

                _imgEnergy.sprite = UITools.LoadSprite(_alneNorRechargeContent.IconPath);
                _imgMoney.sprite = UITools.LoadSprite(_alneNorRechargeContent.IconPath);
                _imgChoose.sprite = UITools.LoadSprite(_alneNorRechargeContent.ItemIconPath);
                _txtTitle.text = LanguageManager.Instance.GetValue(_alneNorRechargeContent.TitleId);
                _txtFreeGet.text = LanguageManager.Instance.GetValue(1014006);

                _txtGoodsCount.text = _alneNorRechargeContent.Count.ToString();
                // The free layout hides the paid button and the old price, and shows the free
                // button, its container and the badge.
                _txtOldPrice.gameObject.SetActive(false);
                _btnBuy.gameObject.SetActive(false);
                _btnFreeGet.gameObject.SetActive(true);
                freePicture.gameObject.SetActive(true);
                _transFreeGet.gameObject.SetActive(true);
            }
            else
            {
                _imgEnergy.sprite = UITools.LoadSprite(_alneNorRechargeContent.IconPath);
                _imgMoney.sprite = UITools.LoadSprite(_alneNorRechargeContent.IconPath);
                _imgChoose.sprite = UITools.LoadSprite(_alneNorRechargeContent.ItemIconPath);
                _txtTitle.text = LanguageManager.Instance.GetValue(_alneNorRechargeContent.TitleId);
                freePicture.gameObject.SetActive(false);
                // OldPrice is shown as given, while Price and Count are converted with ToString.
                _txtOldPrice.text = _alneNorRechargeContent.OldPrice;
                _txtBtnBuy.text = _alneNorRechargeContent.Price.ToString();
                _txtGoodsCount.text = _alneNorRechargeContent.Count.ToString();
                // The paid layout hides the whole Free container, which also holds the free
                // button.
                _txtOldPrice.gameObject.SetActive(true);
                _btnBuy.gameObject.SetActive(true);
                _transFreeGet.gameObject.SetActive(false);
            }
        }
        else { 
            Debug.Log("AlneNor set rechargecontent first");
        }

    }
    /// <summary>
    /// Requires the content to have been set first; only the title text is refreshed.
    /// </summary>
    public void Show()
    {
        _txtTitle.text = LanguageManager.Instance.GetValue(_alneNorRechargeContent.TitleId);
    }
    public override void Recycle()
    {
        base.Recycle();
    }
    /// <summary>
    /// Buttons are compared by reference; Init wires both of them to this handler.
    /// </summary>
    private void OnClickBtn(Button button)
    {
        if(button == _btnBuy)
        {
            // A purchase starts only once content is set; without content the click does nothing.
            if(_alneNorRechargeContent!=null)
            {
                AlneNorAdManager.Instance.InPurchasing(_alneNorRechargeContent.Id);
                Debug.Log(_alneNorRechargeContent.ProductDes);
            }

        }else if (button == _btnFreeGet)
        {
            // Availability is checked for the main page placement, and the same placement is
            // passed to PlayVideo.
            if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                // The reward is chosen by ProductSort inside the callback; sorts other than Money
                // and Energy grant nothing here.
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, (int onFinish) =>
                {
                    if (_alneNorRechargeContent.ProductSort == (int)RechargeDialog.ProductSort.Money)
                    {
                        PlayerDataManager.Instance.GetVideoAwardMoney();
                        AlneNorAdManager.Instance.TrackEvent("4jiscs");
                        // Lowers the stored remaining count of money videos by one; this method
                        // checks no lower bound.
                        PlayerPrefsTools.SetMoneyVideo(PlayerPrefsTools.MoneyVideoNum - 1);
                    }
                    else if (_alneNorRechargeContent.ProductSort == (int)RechargeDialog.ProductSort.Energy)
                    {
                        PlayerDataManager.Instance.GetVideoAwardEnergy();
                        AlneNorAdManager.Instance.TrackEvent("64kx5j");
                        // The same bookkeeping for energy: one fewer energy video is recorded.
                        PlayerPrefsTools.SetEngryVideo(PlayerPrefsTools.EngryVideoNum - 1);
                    }
                });
            }
            else
            {
                BaseDialog<BuyTipDiaLog>.Instance.Show(true);
            }

        }
    }
    /// <summary>
    /// Write-only; it stores the row that SetCom, Show and the click handlers read.
    /// </summary>
    public AlneNorPayProductContent AlneNorSetRechargeContent         
    {
        set
        {
            _alneNorRechargeContent = value;
        }
    }
}
