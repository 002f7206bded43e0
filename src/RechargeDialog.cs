using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_PURCHASING
using UnityEngine.Purchasing;
#endif

public class RechargeDialog : BaseDialog<RechargeDialog>
{
    public enum ProductSort
    {
        Money = 1,
        Energy = 2,
        NoAds = 3,
    }
    private const string ANIM_NAME_DIALOG_IN = "UIDialogIn";
    private const string ANIM_NAME_DIALOG_OUT = "UIDialogOut";
    private Text _txtTitle;          // 标题

    private Text _txtMoneyTypeTitleLight;    // 金币变亮框
    private Text _txtMoneyTypeTitleGrey;     // 金币未激活框

    private Text _txtEnergyTypeTitleLight;   // 体力变亮框
    private Text _txtEnergyTypeTitleGrey;    // 体力未激活框

    private Button _btnClose;        // 关闭按钮

    private Transform _moneyRechargeItemRoot;       // 金额充值索引
    private Transform _energyRechargeItemRoot;      // 体力充值索引

    private Animation _anim;

    private GameObject _noAdTips;

    private Button _btnMoneyLight;
    private Button _btnMoneyGrey;
    private Button _btnEngryLight;
    private Button _btnEngryGrey;

    private ScrollRect _rechargeItemScrollRect;

    private List<RechargeItem> _listRechargeItems = new List<RechargeItem>();
    
    private List<RechargeItem> _listFreeMoneyRechargeItems = new List<RechargeItem>();
    private List<RechargeItem> _listFreeEnergyRechargeItems = new List<RechargeItem>();

    private List<RechargeItem> _listNoAdsRechargeItems = new List<RechargeItem>();

    private static List<IAPItem> iapItems = new List<IAPItem>();

    public RechargeDialog()
    {
    }

    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();

        _txtMoneyTypeTitleLight = PanelTran.Find("Window/Content/PanelChose/moneylightbtn/TxtMoney").GetComponent<Text>();
        _txtMoneyTypeTitleGrey = PanelTran.Find("Window/Content/PanelChose/moneygreybtn/TxtMoney").GetComponent<Text>();

        _txtEnergyTypeTitleLight = PanelTran.Find("Window/Content/PanelChose/engrylightbtn/TxtEnergy").GetComponent<Text>();
        _txtEnergyTypeTitleGrey = PanelTran.Find("Window/Content/PanelChose/engrygreybtn/TxtEnergy").GetComponent<Text>();

        _btnMoneyLight = PanelTran.Find("Window/Content/PanelChose/moneylightbtn").GetComponent<Button>();
        _btnMoneyGrey = PanelTran.Find("Window/Content/PanelChose/moneygreybtn").GetComponent<Button>();
        _btnEngryLight = PanelTran.Find("Window/Content/PanelChose/engrylightbtn").GetComponent<Button>();
        _btnEngryGrey = PanelTran.Find("Window/Content/PanelChose/engrygreybtn").GetComponent<Button>();

        _btnClose = PanelTran.Find("Window/BtnClose").GetComponent<Button>();

        _moneyRechargeItemRoot = PanelTran.Find("Window/Content/RechargeScrollRect/Viewport/RechargeMoneyList");
        _energyRechargeItemRoot = PanelTran.Find("Window/Content/RechargeScrollRect/Viewport/RechargeEnergyList");

        _rechargeItemScrollRect = PanelTran.Find("Window/Content/RechargeScrollRect").GetComponent<ScrollRect>();

        _anim = PanelTran.GetComponent<Animation>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnMoneyLight.onClick.AddListener(() => { OnBtnClick(_btnMoneyLight); });
        _btnMoneyGrey.onClick.AddListener(() => { OnBtnClick(_btnMoneyGrey); });
        _btnEngryGrey.onClick.AddListener(() => { OnBtnClick(_btnEngryGrey); });
        _btnEngryLight.onClick.AddListener(() => { OnBtnClick(_btnEngryLight); });

        AnimationEventLoader animLoaderDialog = AnimationEventLoader.BuildBind(_anim, true);
        animLoaderDialog.AddEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1f, OnAnimDialogOutEnd);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        //this ui’s static text
        _txtTitle.text = LanguageManager.Instance.GetValue(1014001);

        _txtMoneyTypeTitleLight.text = LanguageManager.Instance.GetValue(1014002);
        _txtMoneyTypeTitleGrey.text = LanguageManager.Instance.GetValue(1014002);

        _txtEnergyTypeTitleLight.text = LanguageManager.Instance.GetValue(1014003);
        _txtEnergyTypeTitleGrey.text = LanguageManager.Instance.GetValue(1014003);

        //初始化充值索引
        List<AlneNorPayProductContent> giftRoots = ContentManager.Instance.DataToList(ContentManager.Instance.AlneNorProducts);
        for (int i = 0; i < giftRoots.Count; i++)
        {
            if(giftRoots[i].ProductSort == (int)ProductSort.Money)   // money 索引
            {
                RechargeItem item = new RechargeItem(UIComType.RechargeItem, _moneyRechargeItemRoot);
                item.AlneNorSetRechargeContent = giftRoots[i];
                item.SetCom();
                _listRechargeItems.Add(item);

                // money免费索引
                if (item._isFree)
                {
                    _listFreeMoneyRechargeItems.Add(item);
                }
            }
            else if(giftRoots[i].ProductSort == (int)ProductSort.Energy)  //Energy 索引
            {
                RechargeItem item = new RechargeItem(UIComType.RechargeItem, _energyRechargeItemRoot);
                item.AlneNorSetRechargeContent = giftRoots[i];
                item.SetCom();
                _listRechargeItems.Add(item);

                // Energy免费索引
                if (item._isFree)
                {
                    _listFreeEnergyRechargeItems.Add(item);
                }
            }
            else if (giftRoots[i].ProductSort == (int)ProductSort.NoAds)  //NoAds 索引
            {
                if(PlayerPrefs.GetInt("PauseLogo") == 1)
                {
                    Debug.Log("NO Ads 已购买");
                }
                else
                {
                    RechargeItem item1 = new RechargeItem(UIComType.RechargeItem, _moneyRechargeItemRoot);
                    RechargeItem item2 = new RechargeItem(UIComType.RechargeItem, _energyRechargeItemRoot);
                    item1.AlneNorSetRechargeContent = giftRoots[i];
                    item2.AlneNorSetRechargeContent = giftRoots[i];

                    item1.SetCom();
                    item2.SetCom();

                    _listRechargeItems.Add(item1);
                    _listRechargeItems.Add(item2);

                    _listNoAdsRechargeItems.Add(item1);
                    _listNoAdsRechargeItems.Add(item2);
                }
            }
        }

        AlneNorAdManager.Instance.TrackEvent("t74ww5", false);
        AlneNorAdManager.Instance.TrackEvent("t7gzxt", false);

        UITimerManager.Instance.UpdateDelegateEvent += Update;
    }

    public override void Update()
    {
        base.Update();
        // 检测免费充值是否已用完
        if (PlayerPrefsTools.MoneyVideoNum <= 0)
        {
            for(int i = _listFreeMoneyRechargeItems.Count - 1; i >= 0; --i)
            {
                RechargeItem item = _listFreeMoneyRechargeItems[i];
                item.Recycle();
                _listFreeMoneyRechargeItems.Remove(item);
                _listRechargeItems.Remove(item);
            }
        }
        if (PlayerPrefsTools.EngryVideoNum <= 0)
        {
            for(int i = _listFreeEnergyRechargeItems.Count - 1; i >= 0; --i)
            {
                RechargeItem item = _listFreeEnergyRechargeItems[i];
                item.Recycle();
                _listFreeEnergyRechargeItems.Remove(item);
                _listRechargeItems.Remove(item);
            }
        }

        // 检测是否已移除所有广告
        if (PlayerPrefs.GetInt("PauseLogo") == 1)
        {
            for(int i = _listNoAdsRechargeItems.Count - 1; i >= 0; --i)
            {
                RechargeItem item = _listNoAdsRechargeItems[i];
                item.Recycle();
                _listNoAdsRechargeItems.Remove(item);
                _listRechargeItems.Remove(item);
            }
        }

    }

    

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listRechargeItems.Count; i++)
        {
            _listRechargeItems[i].Recycle();
        }
        _listRechargeItems.Clear();
        // The items of these lists are in _listRechargeItems too and were given back just above.
        _listFreeEnergyRechargeItems.Clear();
        _listFreeMoneyRechargeItems.Clear();
        _listNoAdsRechargeItems.Clear();
    }

    public void PlayAnimDialogIn()
    {
        Show(true);
        _anim.Play(ANIM_NAME_DIALOG_IN);
    }

    public void PlayAnimDialogOut()
    {
        _anim.Play(ANIM_NAME_DIALOG_OUT);
    }

    private void OnAnimDialogOutEnd()
    {
        Hide();
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
            return;
        }

        if (btn == _btnMoneyGrey)
        {
            SetRechargeMoneyShow(true);
        }
        else if (btn == _btnEngryGrey)
        {
            SetRechargeMoneyShow(false);
        }
    }

    private void SetRechargeMoneyShow(bool isMoney)
    {
        if (_moneyRechargeItemRoot.gameObject.activeSelf == isMoney)
        {
            return;
        }

        if (isMoney)
        {
            _rechargeItemScrollRect.content = _moneyRechargeItemRoot as RectTransform;
        }
        else
        {
            _rechargeItemScrollRect.content = _energyRechargeItemRoot as RectTransform;
        }

        _moneyRechargeItemRoot.gameObject.SetActive(isMoney);
        _energyRechargeItemRoot.gameObject.SetActive(!isMoney);

        _btnMoneyLight.gameObject.SetActive(isMoney);
        _btnMoneyGrey.gameObject.SetActive(!isMoney);
        _btnEngryLight.gameObject.SetActive(!isMoney);
        _btnEngryGrey.gameObject.SetActive(isMoney);
    }
}
