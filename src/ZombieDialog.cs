/*
 * Shows an offer window with localized texts and a buy button whose label and interactable state
 * follow IsHasBuyZombieBag in the save. Init looks up the widgets by path and routes both buttons
 * into OnBtnClick; AfterShow plays a sound, fills the texts and calls RefreshZombieBtnState. The
 * close button hides the singleton instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZombieDialog : BaseDialog<ZombieDialog> {
    private Text _txtTitle;
    private Text _txtDesTop;
    private Text _txtDesBottom;
    private Button _btnClose;

    private Text _txtNoAdName;
    private Text _txtNoAdDesInfo;
    private MultiImageButton _btnBuy;
    private Text _txtBtnBuy;

    private Text _txtOriginalPrice;
    private Text _txtPrice;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDesTop = PanelTran.Find("Window/Content/TxtInfo1").GetComponent<Text>();
        _txtDesBottom = PanelTran.Find("Window/Content/TxtInfo2").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        _txtNoAdName = PanelTran.Find("Window/Content/ItemNoAdv/TxtName").GetComponent<Text>();
        _txtNoAdDesInfo = PanelTran.Find("Window/Content/ItemNoAdv/TxtInfo").GetComponent<Text>();
        _btnBuy = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnBuy = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();
        _txtOriginalPrice = PanelTran.Find("Window/Content/TxtPrice/TxtOriginalPrice").GetComponent<Text>();
        _txtPrice = PanelTran.Find("Window/Content/TxtPrice").GetComponent<Text>();

        // Both buttons share one handler, which tells them apart by reference; passing _btnBuy as
        // a Button shows that MultiImageButton derives from Button.
        _btnBuy.onClick.AddListener(()=>OnBtnClick(_btnBuy));
        _btnClose.onClick.AddListener(()=>OnBtnClick(_btnClose));
    }

    public override void AfterShow()
    {
        base.AfterShow();

        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1023001);
        _txtDesTop.text = LanguageManager.Instance.GetValue(1023002);
        _txtDesBottom.text = LanguageManager.Instance.GetValue(1023007);
        _txtNoAdName.text = LanguageManager.Instance.GetValue(1023003);
        _txtNoAdDesInfo.text = LanguageManager.Instance.GetValue(1023004);

        // Runs on every show, so the button reflects the saved purchase state at that moment.
        RefreshZombieBtnState();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }
	/// <summary>
	/// 刷新僵尸模式购买按钮状态
	/// </summary>
    public void RefreshZombieBtnState()
    {
        // Only the value 1 counts as bought; any other value shows the buy label and enables the
        // button.
        if( SaveDataManager.Instance.IsHasBuyZombieBag == 1)
        {
            _txtBtnBuy.text = LanguageManager.Instance.GetValue(1023006);
            _btnBuy.interactable = false;
        }
        else
        {
            _txtBtnBuy.text = LanguageManager.Instance.GetValue(1023005);
            _btnBuy.interactable = true;
        }
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnBuy)
        {
            Debug.Log("购买");
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // If already bought, the click ends here after the sound.
            if (SaveDataManager.Instance.IsHasBuyZombieBag == 1)
            {
                return; 
            }
        }
        else if(btn == _btnClose)
        {
            // Hides through the static Instance, which is this dialog.
            ZombieDialog.Instance.Hide();
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        }

    }
}
