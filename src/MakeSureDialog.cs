/*
 * Shows a yes/no confirmation popup. A caller opens it through one of the SetMakeSureText
 * overloads. Each overload shows the panel, fills the description, title and yes-button text,
 * stores the two callbacks and moves the dialog to the top of the hierarchy. A click plays the
 * click sound, hides the dialog and then runs the stored callback. The yes path then also checks a
 * "Pause" flag in PlayerPrefs; when it is 1, it clears the flag, saves it, shows an interstitial
 * ad and sends two tracking events.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 确认弹窗
/// </summary>
public class MakeSureDialog : BaseDialog<MakeSureDialog> {

    /// <summary>
    /// Signature shared by both button callbacks. Either stored handler may be null, in which case
    /// a click only plays the sound and hides the dialog.
    /// </summary>
    public delegate void OnBtnClickHandle();//确认委托
    private OnBtnClickHandle _onBtnYesHandle;
    private OnBtnClickHandle _onBtnNoHandle;

    private Text _txtTitle;//标题
    private Text _txtDes;//描述
    private Text _txtBtnYes;//确认按钮文本
    private MultiImageButton _btnYes;//确认按钮
    private MultiImageButton _btnNo;//取消按钮

    /// <summary>
    /// Widgets are found by fixed child paths under PanelTran, so renaming them in the prefab
    /// breaks Init. Listeners are added here once rather than on every show, so the handlers set
    /// later simply replace the stored delegates.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _txtBtnYes = PanelTran.Find("Window/Content/BtnYes/TxtBtn").GetComponent<Text>();
        _btnYes = PanelTran.Find("Window/Content/BtnYes").GetComponent<MultiImageButton>();
        _btnNo = PanelTran.Find("Window/Content/BtnNo").GetComponent<MultiImageButton>();
        _btnYes.onClick.AddListener(OnBtnYesClick);
        _btnNo.onClick.AddListener(OnBtnNoClick);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// 设置确认弹窗的文本
    /// </summary>
    /// <param name="des">描述</param>
    /// <param name="btnYesHandle">确认回调</param>
    /// <param name="btnNoHandle">取消回调</param>
    public void SetMakeSureText(string des, OnBtnClickHandle btnYesHandle, OnBtnClickHandle btnNoHandle)
    {
        Show();
        _txtDes.text = des;
        _txtTitle.text = LanguageManager.Instance.GetValue(1011001);
        _txtBtnYes.text = LanguageManager.Instance.GetValue(1011002);
        _onBtnYesHandle = btnYesHandle;
        _onBtnNoHandle = btnNoHandle;
        SetHierarchy(true, 0);
    }

    /// <summary>
    /// Same as the first overload, except the caller supplies the yes-button label. The title still
    /// comes from the language table, and btnNoText is not applied to any widget.
    /// </summary>
    public void SetMakeSureText(string des, string btnYesTxt, string btnNoText, OnBtnClickHandle btnYesHandle, OnBtnClickHandle btnNoHandle)
    {
        Show();
        _txtDes.text = des;
        _txtTitle.text = LanguageManager.Instance.GetValue(1011001);
        _txtBtnYes.text = btnYesTxt;
        _onBtnYesHandle = btnYesHandle;
        _onBtnNoHandle = btnNoHandle;
        SetHierarchy(true, 0);
    }

    private void OnBtnYesClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        // Hidden before the callback, so a callback that opens this dialog again leaves it open.
        Hide();
        if (_onBtnYesHandle != null)
        {
            _onBtnYesHandle();
        }
        // The Pause flag is read after the callback runs, so a callback that sets it to 1 triggers
        // the ad on this same click. Resetting it to 0 and saving limits the ad to one showing per
        // time the flag is set.
        if (PlayerPrefs.GetInt("Pause") == 1)
        {
            PlayerPrefs.SetInt("Pause",0);
            PlayerPrefs.Save();
            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_PAUSE);
            Debug.Log("插屏");
            AlneNorAdManager.Instance.TrackEvent("9zkgs8",false);
            AlneNorAdManager.Instance.TrackEvent("sj79yv",false);
        }
    }

    private void OnBtnNoClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        Hide();
        if (_onBtnNoHandle != null)
        {
            _onBtnNoHandle();
        }
    }
}
