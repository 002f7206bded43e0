/*
 * Hosts three tip panels in one dialog: success, defeat and clock. They share one title label and
 * the dialog's Animation. Success tips go through a FIFO queue: PaddingGetItemTips enqueues a tip
 * and shows the head only while the dialog is hidden. After its out clip, GetItemSuccessTips calls
 * HaveNextTipsToShow and ShowNextGetItemTips to chain the rest, or hides the dialog. The other
 * Show methods open the dialog directly, show the close button, call SetHierarchy(true) and switch
 * to a single panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipsDialog : BaseDialog<TipsDialog>
{
    private Text _txtTitle;
    private Transform _getItemSuccessRoot;
    private Transform _getItemDefeatRoot;
    private Transform _getItemClockRoot;

    private GetItemSuccessTips _getItemSuccessTips;
    private GetItemDefeatTips _getItemDefeatTips;
    private GetItemClock _getItemClock;

    private Button _btnClose;


    private Animation _anim;

    /// <summary>
    /// Pending success tips in arrival order. The head is removed when it is shown, so the queue
    /// holds only tips still waiting.
    /// </summary>
    private Queue<GetItemSuccessTips.GetItemTipsData> _queueGetItemBackfillTips = new Queue<GetItemSuccessTips.GetItemTipsData>();




    public TipsDialog()
    {
    }


    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _getItemSuccessRoot = PanelTran.Find("Window/Content/GetItemSuccess");
        _getItemDefeatRoot = PanelTran.Find("Window/Content/GetItemDefeat");
        _getItemClockRoot = PanelTran.Find("Window/Content/GetItemClock");
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _anim = PanelTran.GetComponent<Animation>();

        // The success panel receives the Animation found on PanelTran, so its in, out and standby
        // clips must be clips of that component.
        _getItemSuccessTips = new GetItemSuccessTips(_getItemSuccessRoot, _txtTitle, _anim);
        _getItemDefeatTips = new GetItemDefeatTips(_getItemDefeatRoot, _txtTitle);
        _getItemClock = new GetItemClock(_getItemClockRoot, _txtTitle);

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });

    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        // The Unity null check skips Stop when PanelTran has no Animation component.
        if (_anim)
        {
            _anim.Stop();
        }
    }


    public override void AfterShow()
    {
        base.AfterShow();
    }

    public override void AfterHide()
    {
        base.AfterHide();

    }








    public void ShowBuySuccessTips(string spritePath, GetItemSuccessTips.ClickCallBackHandle handle = null)
    {
        PaddingGetItemTips(spritePath, LanguageManager.Instance.GetValue(1005002), handle);
    }


    public void ShowGetItemTips(string spritePath, string name, GetItemSuccessTips.ClickCallBackHandle handle = null)
    {
        string des = LanguageManager.Instance.GetValueToFormat(1005010, name);
        PaddingGetItemTips(spritePath, name, handle);
    }


    public void ShowGetItemTips(string spritePath, string name, int count, GetItemSuccessTips.ClickCallBackHandle handle = null)
    {
        // The name and the count, converted to text such as "50", are passed to the localized
        // format 1005008 before the tip is queued.
        string des = LanguageManager.Instance.GetValueToFormat(1005008, name, count.ToString());
        PaddingGetItemTips(spritePath, des, handle);
    }



    public void ShowUlockItemTips(string spritePath, string name, GetItemSuccessTips.ClickCallBackHandle handle = null)
    {
        string des = LanguageManager.Instance.GetValueToFormat(1005009, name);
        PaddingGetItemTips(spritePath, des, handle);
    }


    public void ShowDayAwardTips(int moneyCount, GetItemSuccessTips.ClickCallBackHandle handle = null)
    {
        string des = LanguageManager.Instance.GetValueToFormat(1005012, moneyCount.ToString());
        PaddingGetItemTips(UtilsTools.MoneyIconPath, des, handle);
    }



    public void ShowClockIn(int moneyCount)
    {
        // Unlike the queued success tips, this opens the dialog directly without touching the
        // queue, so any pending success tip stays queued.
        Show();
        AlneNorAdManager.Instance.TrackEvent("cf4sh2");
        SetBtnCloseVisble(true);
        BaseDialog<TipsDialog>.Instance.SetHierarchy(true);
        HideAllTips();
        string des = LanguageManager.Instance.GetValueToFormat(1005010, moneyCount.ToString());
        string title = LanguageManager.Instance.GetValue(1005001);
        string iconPath = UtilsTools.MoneyIconPath;
        _getItemClock.Show(des, title, iconPath);
    }

    public void BuyEnergyTips()
    {
        Show();
        SetBtnCloseVisble(true);
        BaseDialog<TipsDialog>.Instance.SetHierarchy(true);
        HideAllTips();
        string des = LanguageManager.Instance.GetValue(1005014);
        string title = LanguageManager.Instance.GetValue(1005013);
        string iconPath = UtilsTools.EnergyIconPath;
        // The last argument is false for the energy variants and true for the money ones, both
        // here and in the shortage methods below.
        _getItemDefeatTips.Show(des, title, iconPath, false);
    }

    public void BuyMoneyTips()
    {
        Show();
        SetBtnCloseVisble(true);
        BaseDialog<TipsDialog>.Instance.SetHierarchy(true);
        HideAllTips();
        string des = LanguageManager.Instance.GetValue(1005015);
        string title = LanguageManager.Instance.GetValue(1005013);
        string iconPath = UtilsTools.MoneyIconPath;
        _getItemDefeatTips.Show(des, title, iconPath, true);
    }

    public void ShowMoneyNoEnouoghTips()
    {
        // Its Watch Video pays the coins of GetItemDefeatTips for every caller.
        PlayerPrefs.SetInt("MoneyNoEnough", 1);
        Show();
        SetBtnCloseVisble(true);
        BaseDialog<TipsDialog>.Instance.SetHierarchy(true);
        HideAllTips();
        string des = LanguageManager.Instance.GetValue(1005011);
        _getItemDefeatTips.Show(des, string.Empty, string.Empty, true);
        AlneNorAdManager.Instance.TrackEvent("a55ux5");


    }

    public void ShowCompetitionCostNoEnoughTips()
    {
        Show();
        SetBtnCloseVisble(true);
        BaseDialog<TipsDialog>.Instance.SetHierarchy(true);
        HideAllTips();
        string des = LanguageManager.Instance.GetValue(1005005);
        _getItemDefeatTips.Show(des, string.Empty, string.Empty, true);
    }

    public void ShowEnergyNoEnouoghTips()
    {
        Show();
        SetBtnCloseVisble(true);
        BaseDialog<TipsDialog>.Instance.SetHierarchy(true);
        HideAllTips();
        string des = LanguageManager.Instance.GetValue(1005016);
        _getItemDefeatTips.Show(des, string.Empty, string.Empty, false);
        AlneNorAdManager.Instance.TrackEvent("ceerg3");
    }

    public void ShowNextGetItemTips()
    {

        // The queue must not be empty, because Queue.Dequeue throws InvalidOperationException on
        // an empty queue. PaddingGetItemTips has just enqueued, and GetItemSuccessTips checks
        // HaveNextTipsToShow first.
        GetItemSuccessTips.GetItemTipsData data = _queueGetItemBackfillTips.Dequeue();

        Show(true);
        // The close button is hidden, so a success tip closes only through its OK button, whose
        // out clip drives the chain to the next tip.
        SetBtnCloseVisble(false);
        HideAllTips();
        _getItemSuccessTips.Show(data.IconPath, data.Des, data.ClickHandle);

    }

    public bool HaveNextTipsToShow()
    {
       
        // True while any tip is waiting; the tip currently on screen has already been dequeued.
        if (_queueGetItemBackfillTips.Count > 0)
        {
            return true;
        }

        return false;
    }

    public void PaddingGetItemTips(string spritePath, string des, GetItemSuccessTips.ClickCallBackHandle handle = null)
    {
        GetItemSuccessTips.GetItemTipsData data = new GetItemSuccessTips.GetItemTipsData(spritePath, des, handle);
        _queueGetItemBackfillTips.Enqueue(data);
        // While the dialog is open, for any panel, the new tip only waits. It reaches the screen
        // through ShowNextGetItemTips, either from the success panel's out clip or from a later
        // call here while the dialog is hidden. Two tips added while the dialog is open show in
        // the order they were added.
        if (BaseDialog<TipsDialog>.Instance.IsVisble)
        {
            return;
        }

        ShowNextGetItemTips();
    }





    public void HideAllTips()
    {
        // Deactivates all three panels, so each show path can then enable just one.
        _getItemSuccessTips.Hide();
        _getItemDefeatTips.Hide();
        _getItemClock.Hide();
    }



    private void SetBtnCloseVisble(bool b)
    {
        _btnClose.gameObject.SetActive(b);
    }

    public void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            // Closes the dialog without touching the queue, so waiting tips stay queued until the
            // next PaddingGetItemTips call made while the dialog is hidden.
            Hide();
        }
    }
}
