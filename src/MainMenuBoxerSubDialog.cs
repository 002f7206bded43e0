/*
 * Builds a horizontal list of boxer items from the saved boxer infos each time the sub-dialog is
 * shown, and handles previewing, buying and selecting a boxer. Each item gets this dialog through
 * SetCom so it can call back into PreviewBoxer, BuyBoxer and SelectBoxer. Previewing updates the
 * bound info panel and the main-menu boxer model, then raises OnChangePreviewEvent. A successful
 * purchase or a selection ends by raising OnInfoChangeEvent so subscribers can redraw.
 * BindMainMenuPropertyInfo must run before the first show, since AfterShow previews through the
 * bound info panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

public class MainMenuBoxerSubDialog : BaseSubDialog
{

    private Text _txtTitle;
    private MainMenuBoxerInfo _mainMenuBoxerInfo;
    private Transform _boxerItemRoot;
    private ScrollRect _scrollRect;

    /// <summary>
    /// Holds every item created in AfterShow; it is emptied only in RecycleCom, so the list must be
    /// recycled between shows.
    /// </summary>
    private List<BoxerItem> _listbBoxerItems = new List<BoxerItem>();

    public override void Init()
    {
        base.Init();
        // Paths are relative to PanelTran; if a child is missing, Find returns null and the
        // GetComponent call throws.
        _txtTitle = PanelTran.Find("TxtSelect").GetComponent<Text>();
        _boxerItemRoot = PanelTran.Find("ItemPanel/Viewport/Content");
        _scrollRect = PanelTran.Find("ItemPanel").GetComponent<ScrollRect>();
    }

    public void BindMainMenuPropertyInfo(MainMenuBoxerInfo maimMenuBoxerInfo)
    {
        _mainMenuBoxerInfo = maimMenuBoxerInfo;
    }

    public override void AfterShow()
    {
        base.AfterShow();
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        MainMenuDialog.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Boxer);

        _txtTitle.text = LanguageManager.Instance.GetValue(1001011);

        // Sorting a copy leaves the order of SaveDataManager's own collection unchanged.
        List<JsonBoxerInfo> arrInfos = new List<JsonBoxerInfo>();
        arrInfos.AddRange(SaveDataManager.Instance.BoxersInfo);
        arrInfos.Sort(new JsonBoxerInfo.OwnUnlockCompare());
        for (int i = 0; i < arrInfos.Count; i++)
        {
            BoxerItem boxerItem = new BoxerItem(UIComType.BoxerItem, _boxerItemRoot);
            _listbBoxerItems.Add(boxerItem);
            boxerItem.SetCom(arrInfos[i], this);
            boxerItem.SetVisble(true);
        }
        // Previews the saved current boxer, so the info panel and model match the stored choice
        // when the list opens.
        PreviewBoxer(SaveDataManager.Instance.CurBoxerId);

        // A value of 0 scrolls the horizontal list back to its left edge.
        _scrollRect.horizontalNormalizedPosition = 0f;
    }

    public override void AfterHide()
    {
        base.AfterHide();

    }

    public override void CanvasShowLogic()
    {
        // Only raycast blocking changes here; alpha and the other group flags are left alone.
        _canvasGroup.blocksRaycasts = true;
    }

    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        // Recycles each item, then clears the list so the next AfterShow starts from empty.
        for (int i = 0; i < _listbBoxerItems.Count; i++)
        {
            _listbBoxerItems[i].Recycle();
        }
        _listbBoxerItems.Clear();
    }

    public event OnChangePreviewHandle OnChangePreviewEvent;
    public delegate void OnChangePreviewHandle(int boxerId);
    /// <summary>
    /// Changes only what is displayed; the saved selection is written by SelectBoxer alone.
    /// </summary>
    public void PreviewBoxer(int boxerId)
    {
        _mainMenuBoxerInfo.RefreshInfoInBoxerMenu(boxerId);
        BoxerMainMenuManager.Instance.ShowBoxerMain(boxerId);

        if (OnChangePreviewEvent != null)
            OnChangePreviewEvent(boxerId);

    }

    public void BuyBoxer(int boxerId)
    {
        BoxerContent content = ContentManager.Instance.FindContent<BoxerContent>(boxerId, ContentManager.Instance.DicBoxerContents);
        // The comparison is >=, so equal money is enough: with Money 500 and Cost 500 the purchase
        // goes through.
        if (SaveDataManager.Instance.Money >= content.Cost)
        {
            SaveDataManager.Instance.BuyBoxer(boxerId, content.Cost);
            TipsDialog.Instance.ShowBuySuccessTips(content.IconPath);
            // Listeners are told after the purchase is saved, so anything they read from the save
            // already shows the new boxer.
            RefreshItemInfo();
            // Each of these fixed boxer ids sends its own tracking event; any other id sends none.
            if ( boxerId == 1002 )
			{
				AlneNorAdManager.Instance.TrackEvent("5hrukk",false);
			}			
			if ( boxerId == 1003 )
			{
				AlneNorAdManager.Instance.TrackEvent("txuehp",false);
			}			
			if ( boxerId == 1004 )
			{
				AlneNorAdManager.Instance.TrackEvent("iw2ja7",false);
			}
			if ( boxerId == 1005 )
			{
				AlneNorAdManager.Instance.TrackEvent("imyqzu",false);
			}			
			if ( boxerId == 1006 )
			{
				AlneNorAdManager.Instance.TrackEvent("yb63uj",false);
			}
        }
        else
        {
            // When money is short, nothing is saved and OnInfoChangeEvent is not raised.
            TipsDialog.Instance.ShowMoneyNoEnouoghTips();
            Debug.Log("金钱不足，解锁失败 Id:" + boxerId);
        }
    }

    public void SelectBoxer(int boxerId)
    {
        // The choice is saved before previewing and refreshing, so listeners that read CurBoxerId
        // see the new value.
        SaveDataManager.Instance.SetCurBoxer(boxerId);
        PreviewBoxer(boxerId);
        RefreshItemInfo();
    }

    public int CurChoose
    {
        get
        {
            return _curChoose;
        }
    }
    private int _curChoose;

    public event OnInfoChangeHandle OnInfoChangeEvent;
    public delegate void OnInfoChangeHandle();
    private void RefreshItemInfo()
    {
        // The null check lets this run safely when nobody has subscribed.
        if (OnInfoChangeEvent != null)
            OnInfoChangeEvent();
    }

}
