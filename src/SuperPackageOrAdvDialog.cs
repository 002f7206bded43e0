/*
 * Shows one purchase dialog in two variants, chosen by _isSuperPackage. The package variant shows
 * the money and energy items; the ad-removal variant hides them. Set the flag through
 * SetSuperPackageOrNoAdv before showing the dialog, because AfterShow reads it to pick the texts,
 * item visibility and price labels. While the dialog is shown, the join button follows
 * SaveDataManager's ownership state through OnVipActivateEvent, subscribed in AfterShow and
 * removed in AfterHide. Opening and closing run through animation: PlayAnimIn shows the dialog and
 * plays the in clip, the in clip's callback starts the standby loop, and the out clip's callback
 * hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperPackageOrAdvDialog : BaseDialog<SuperPackageOrAdvDialog>
{
    private const string ANIM_NAME_DIALOG_IN = "UI_SuperStarClub_In";
    private const string ANIM_NAME_DIALOG_OUT = "UI_SuperStarClub_Out";
    private const string ANIM_NAME_STAND_BY = "UI_SuperStarClub_Standbys";
    #region UI属性
    private Text _txtTitle;
    private Text _txtDesTop;
    private Text _txtDesBottom;
    private Button _btnClose;

    private Text _txtMoneyName;
    private Text _txtMoneyDesInfo; 

    private Text _txtEneryName;
    private Text _txtEnergyDesInfo; 

    private Text _txtNoAdName;
    private Text _txtNoAdDesInfo; 
    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin; 

    private Text _txtOriginalPrice; 
    private Text _txtPrice;
    
    private Animation _anim;
    private GameObject _goEnergy;
    private GameObject _goMoney;
    #endregion
    /// <summary>
    /// True selects the package variant and false the ad-removal variant. The value persists across
    /// shows until it is set again.
    /// </summary>
    public bool _isSuperPackage;

    public SuperPackageOrAdvDialog():base ()
    {

    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        // All paths are relative to PanelTran and must match the prefab; a missing child makes the
        // GetComponent call fail with a null reference.
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDesTop = PanelTran.Find("Window/Content/TxtInfo1").GetComponent<Text>();
        _txtDesBottom = PanelTran.Find("Window/Content/TxtInfo2").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();

        _txtMoneyName = PanelTran.Find("Window/Content/ItemMoney/TxtName").GetComponent<Text>();
        _txtMoneyDesInfo = PanelTran.Find("Window/Content/ItemMoney/TxtInfo").GetComponent<Text>();

        _txtEneryName = PanelTran.Find("Window/Content/ItemEnergy/TxtName").GetComponent<Text>();
        _txtEnergyDesInfo = PanelTran.Find("Window/Content/ItemEnergy/TxtInfo").GetComponent<Text>();

        _txtNoAdName = PanelTran.Find("Window/Content/ItemNoAdv/TxtName").GetComponent<Text>();
        _txtNoAdDesInfo = PanelTran.Find("Window/Content/ItemNoAdv/TxtInfo").GetComponent<Text>();

        _btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();

        _txtOriginalPrice = PanelTran.Find("Window/Content/TxtPrice/TxtOriginalPrice").GetComponent<Text>();
        _txtPrice = PanelTran.Find("Window/Content/TxtPrice").GetComponent<Text>();
        _anim = PanelTran.GetComponent<Animation>();
        _goEnergy = PanelTran.Find("Window/Content/ItemEnergy").gameObject;
        _goMoney = PanelTran.Find("Window/Content/ItemMoney").gameObject;

        _btnClose.onClick.AddListener(()=>OnBtnClick(_btnClose));
        _btnJoin.onClick.AddListener(()=>OnMultBtnClick(_btnJoin));

        // Callbacks are attached to the in and out clips, so the standby loop and the final Hide
        // follow the animations instead of running at once.
        AnimationEventLoader loader = AnimationEventLoader.BuildBind(_anim, true);
        loader.AddEvent(_anim.GetClip(ANIM_NAME_DIALOG_IN), 1, OnAnimInEndCallBack);
        loader.AddEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1, OnOutAnimEndCallBack);
        
    }

    /// <summary>
    /// Write-only; the current variant is read through the public field.
    /// </summary>
    public bool SetSuperPackageOrNoAdv
    {
        set{
            _isSuperPackage = value;
        }
    }
    /// <summary>
    /// 刷新列表
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        _txtMoneyName.text = LanguageManager.Instance.GetValue(1016004);
        _txtMoneyDesInfo.text = LanguageManager.Instance.GetValue(1016015);

        _txtEneryName.text = LanguageManager.Instance.GetValue(1016005);
        _txtEnergyDesInfo.text = LanguageManager.Instance.GetValue(1016016);

        _txtNoAdName.text = LanguageManager.Instance.GetValue(1016006);
        _txtNoAdDesInfo.text = LanguageManager.Instance.GetValue(1016009);
        // Both variants share the three item texts set above. Only the title, the two descriptions
        // and the visibility of the money and energy items differ.
        if (!_isSuperPackage)//无广告
        {
            _txtTitle.text = LanguageManager.Instance.GetValue(1016019);
            _txtDesTop.text = LanguageManager.Instance.GetValue(1016020);
            _txtDesBottom.text = LanguageManager.Instance.GetValue(1016021);
            _goEnergy.SetActive(false);
            _goMoney.SetActive(false);
        }
        else
        {
            _txtTitle.text = LanguageManager.Instance.GetValue(1016012);
            _txtDesTop.text = LanguageManager.Instance.GetValue(1016013);
            _txtDesBottom.text = LanguageManager.Instance.GetValue(1016014);
            _goEnergy.SetActive(true);
            _goMoney.SetActive(true);
        }

        // The prices are fixed label texts for the selected variant and are not read from the
        // product looked up at purchase time.
        if(_isSuperPackage)
        {
             _txtOriginalPrice.text = "$2.99";
            _txtPrice.text = "$1.99";
        }
        else
        {
            _txtOriginalPrice.text = "$1.99";
            _txtPrice.text = "$0.99";
        }

        RefreshSuperPacageBtnState();
        // Subscribing on each show and unsubscribing in AfterHide keeps one handler while the
        // dialog is visible; an AfterShow without a matching AfterHide would add it twice.
        SaveDataManager.Instance.OnVipActivateEvent += RefreshSuperPacageBtnState;
        
    }

    public override void AfterHide()
    {
        base.AfterHide();
        SaveDataManager.Instance.OnVipActivateEvent -= RefreshSuperPacageBtnState;
    }

    #region 界面动画处理
    public void PlayAnimIn()
    {
        Show();
        // Unlike VipDialog.PlayAnimIn, this calls SetHierarchy between Show and the in animation.
        SetHierarchy();
        _anim.Play(ANIM_NAME_DIALOG_IN);
    }
    public void OnAnimInEndCallBack()
    {
        _anim.Play(ANIM_NAME_STAND_BY);
    }

    public void PlayAnimOut()
    {
        _anim.Play(ANIM_NAME_DIALOG_OUT);
    }
    public void OnOutAnimEndCallBack()
    {
        Hide();
    }
    #endregion

    #region 事件处理函数
    /// <summary>
    /// 刷新礼包按钮
    /// </summary>
    private void RefreshSuperPacageBtnState()
    {
        // One flag serves both variants: when it is true, the button is disabled in either
        // variant, whichever offer was bought.
        if (SaveDataManager.Instance.HasSuperPackageOrNoAdv)
        {
            _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016018);
            _btnJoin.interactable = false;
        }
        else
        {
            _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016017);
            _btnJoin.interactable = true;
        }
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayAnimOut();
        }

    }
    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnJoin)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Guards against clicks while the offer is already owned; no purchase starts and the
            // dialog stays open.
            if(SaveDataManager.Instance.HasSuperPackageOrNoAdv == true)
            {
                return;
            }
            AlneNorPayProductContent productAlneNor;
            // The product is chosen by the variant the dialog was shown with: 1001 for the package
            // and 1006 for ad removal.
            if(_isSuperPackage == true)//超值大礼包
            {
                productAlneNor = UtilsTools.FindAlneNorPayProductContent(1001);
            }
            else{//除广告大礼包
                productAlneNor = UtilsTools.FindAlneNorPayProductContent(1006);
            }
            AlneNorAdManager.Instance.InPurchasing(productAlneNor.Id);
            // The out animation starts right after the purchase request, without waiting for its
            // result.
            PlayAnimOut();
        }
        else
        {

        }
    }
    #endregion
}
