using UnityEngine;
using UnityEngine.UI;
#if UNITY_PURCHASING
using UnityEngine.Purchasing;
#endif

public class RemoveAdDialog : BaseDialog<RemoveAdDialog>
{
    private Text _txtTitle;
    private Button _btnClose;

    // iteminfo
    private Text _txtNoAdName;
    private Text _txtNoAdDesInfo;

    //purchase
    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin;
    private Text _txtOriginalPrice;
    private Text _txtPrice;

    public RemoveAdDialog()
    {

    }

    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();

        _txtNoAdName = PanelTran.Find("Window/Content/ItemNoAdv/TxtName").GetComponent<Text>();
        _txtNoAdDesInfo = PanelTran.Find("Window/Content/ItemNoAdv/TxtInfo").GetComponent<Text>();

        _btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();
        _txtOriginalPrice = PanelTran.Find("Window/Content/TxtPrice/TxtOriginalPrice").GetComponent<Text>();
        _txtPrice = PanelTran.Find("Window/Content/TxtPrice").GetComponent<Text>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnJoin.onClick.AddListener(() => { OnMultBtnClick(_btnJoin); });
    }

    public override void AfterShow()
    {
        base.AfterShow();

        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        //static text
        _txtNoAdName.text = LanguageManager.Instance.GetValue(1016006);
        _txtNoAdDesInfo.text = LanguageManager.Instance.GetValue(1016024);
        _txtTitle.text = LanguageManager.Instance.GetValue(1016019);

        //test purchase data 
        _txtOriginalPrice.text = "$1.99";
        _txtPrice.text = "$0.99";

        PlayerPrefsTools.SetRemovedNum(PlayerPrefsTools.RmovedNum - 1);
    }

    private void OnMultBtnClick(MultiImageButton btnJoin)
    {
        if (btnJoin == _btnJoin)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<SuperPackageOrAdvDialog>.Instance.SetSuperPackageOrNoAdv = false;
            if (SaveDataManager.Instance.HasNoadv)
            {
                return;
            }

            // find what to remove
            AlneNorPayProductContent content = UtilsTools.FindAlneNorPayProductContent(1006);
            AlneNorAdManager.Instance.InPurchasing(content.Id);

            // logo
            if (PlayerPrefs.GetInt("PauseLogo") == 1)
            {
                _btnJoin.interactable = false;
            }

            Hide();
        }
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public override void Hide()
    {
        base.Hide();
    }
}
