/*
 * Shows the VIP offer dialog with fixed localized texts, price labels and a join button that
 * starts a purchase. Init finds the widgets under PanelTran and attaches callbacks to the in and
 * out clips, so PlayAnimIn leads into the standby loop and PlayAnimOut ends in Hide. While the
 * dialog is shown, the join button follows SaveDataManager.IsVip through OnVipActivateEvent,
 * subscribed in AfterShow and removed in AfterHide.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipDialog : BaseDialog<VipDialog>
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
    
    /// <summary>
    /// Animation on the panel root; the three clip names above are played on it, and two of them
    /// carry callbacks.
    /// </summary>
    private Animation _anim;
    #endregion

    public VipDialog():base ()
    {

    }
    /// <summary>
    /// 界面初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Each lookup is relative to PanelTran; if a child is missing, Find returns null and the
        // GetComponent call fails.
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

        _btnClose.onClick.AddListener(()=>OnBtnClick(_btnClose));
        _btnJoin.onClick.AddListener(()=>OnMultBtnClick(_btnJoin));

        // The in clip's callback switches to the standby loop and the out clip's callback hides
        // the dialog, so closing is complete only when the out animation reaches that callback.
        AnimationEventLoader loader = AnimationEventLoader.BuildBind(_anim, true);
        loader.AddEvent(_anim.GetClip(ANIM_NAME_DIALOG_IN), 1, OnAnimInEndCallBack);
        loader.AddEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1, OnOutAnimEndCallBack);
        
    }
    /// <summary>
    /// 刷新列表
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        // Texts are assigned again on every show, so they reflect the current LanguageManager
        // values each time the dialog opens.
        _txtTitle.text = LanguageManager.Instance.GetValue(1016001);
        _txtDesTop.text = LanguageManager.Instance.GetValue(1016002);
        _txtDesBottom.text = LanguageManager.Instance.GetValue(1016003);

        _txtMoneyName.text = LanguageManager.Instance.GetValue(1016004);
        _txtMoneyDesInfo.text = LanguageManager.Instance.GetValue(1016007);

        _txtEneryName.text = LanguageManager.Instance.GetValue(1016005);
        _txtEnergyDesInfo.text = LanguageManager.Instance.GetValue(1016008);

        _txtNoAdName.text = LanguageManager.Instance.GetValue(1016006);
        _txtNoAdDesInfo.text = LanguageManager.Instance.GetValue(1016009);

        // The price labels are literal texts and are not taken from the product looked up at
        // purchase time.
        _txtOriginalPrice.text = "$15.99";
        _txtPrice.text = "$7.99";

        // The state is refreshed once now and then on each OnVipActivateEvent; AfterHide removes
        // the handler, so a hidden dialog is not updated.
        RefreshVipBtnState();
        SaveDataManager.Instance.OnVipActivateEvent += RefreshVipBtnState;
        
    }

    public override void AfterHide()
    {
        base.AfterHide();
        SaveDataManager.Instance.OnVipActivateEvent -= RefreshVipBtnState;
    }

    #region 界面动画处理
    public void PlayAnimIn()
    {
        // No SetHierarchy call here, unlike in SuperPackageOrAdvDialog.PlayAnimIn.
        Show();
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
    /// 刷新Vip 按钮状态
    /// </summary>
    public void RefreshVipBtnState()
    {
        // When IsVip is true, the join button is disabled and labeled with key 1016011; otherwise
        // it is enabled with key 1016010. Unlike the other handlers here, this one is public.
        if (SaveDataManager.Instance.IsVip)
        {
            _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016011);
            _btnJoin.interactable = false;
        }
        else
        {
            _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016010);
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
            // Even if the button is still enabled, an existing VIP state stops the purchase here.
            if(SaveDataManager.Instance.IsVip == true)
            {
                return;
            }
            AlneNorPayProductContent productAlneNor = UtilsTools.FindAlneNorPayProductContent(1001);
            // The dialog stays open after the request: unlike SuperPackageOrAdvDialog, no out
            // animation is played, and the button changes only when OnVipActivateEvent fires.
            AlneNorAdManager.Instance.InPurchasing(productAlneNor.Id);
            
        }
    }
    #endregion
}
