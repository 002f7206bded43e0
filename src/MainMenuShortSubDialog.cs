/*
 * Runs the main menu panel for choosing shorts. Each show builds one ShortItem per saved short
 * entry, sorted with JsonShortInfo.OwnCompare, under the scroll content, and hands each item this
 * panel through SetCom. PreviewShort updates the bound MainMenuBoxerInfo and the boxer skin and
 * raises OnChangePreviewEvent. BuyShort and SelectShort change saved data and raise
 * OnInfoChangeEvent so listeners can refresh. BindMainMenuPropertyInfo must be called before
 * showing, because the show path calls PreviewShort.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuShortSubDialog : BaseSubDialog {

    private Text _txtTitle;
    private MainMenuBoxerInfo _mainMenuBoxerInfo;

    private Transform _shortItemRoot;

    private ScrollRect _scrollRect;

    /// <summary>
    /// AfterShow only appends to this list, so RecycleCom must run between shows or items pile up.
    /// </summary>
    private List<ShortItem> _listShortItems = new List<ShortItem>();

    public delegate void OnChangePreviewHandle(int boxerId);
    /// <summary>
    /// Raised with the previewed id each time PreviewShort runs, including once on every show.
    /// </summary>
    public event OnChangePreviewHandle OnChangePreviewEvent;

    public delegate void OnInfoChangeHandle();
    /// <summary>
    /// Raised after a successful purchase and after every selection, but not after a failed
    /// purchase.
    /// </summary>
    public event OnInfoChangeHandle OnInfoChangeEvent;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtSelect").GetComponent<Text>();

        _shortItemRoot = PanelTran.Find("ItemPanel/Viewport/Content");
        _scrollRect = PanelTran.Find("ItemPanel").GetComponent<ScrollRect>();
    }

    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }

    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }

    public void BindMainMenuPropertyInfo(MainMenuBoxerInfo maimMenuBoxerInfo)
    {
        _mainMenuBoxerInfo = maimMenuBoxerInfo;
    }

    public override void AfterShow()
    {
        base.AfterShow();
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        
        BaseDialog<MainMenuDialog>.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Short);
        _txtTitle.text = LanguageManager.Instance.GetValue(1001013);

        // Sorting a new list leaves the order of SaveDataManager's collection untouched.
        List<JsonShortInfo> sortList = new List<JsonShortInfo>();
        sortList.AddRange(SaveDataManager.Instance.ShortInfos);
        sortList.Sort(new JsonShortInfo.OwnCompare());

        for (int i = 0; i < sortList.Count; i++)
        {

            ShortItem shortItem = new ShortItem(UIComType.ShortItem, _shortItemRoot);
            _listShortItems.Add(shortItem);
            shortItem.SetCom(sortList[i], this);
            shortItem.SetVisble(true);
        }
        // The preview starts on the short equipped by the current boxer.
        PreviewShort(SaveDataManager.Instance.CurBoxerInfo.ShortId);

        // A value of 0 scrolls the list back to its left edge on every show.
        _scrollRect.horizontalNormalizedPosition = 0;
    }

    public override void AfterHide()
    {
        base.AfterHide();

    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listShortItems.Count; i++)
        {
            _listShortItems[i].Recycle();
        }
        _listShortItems.Clear();
    }

    public void PreviewShort(int shortId)
    {

        _mainMenuBoxerInfo.RefreshInfoInShortMenu(SaveDataManager.Instance.CurBoxerId, shortId);
        BoxerMainMenuManager.Instance.SetBoxerMainShortSkin(shortId);
        if (OnChangePreviewEvent != null)
        {
            OnChangePreviewEvent(shortId);
        }
    }

    /// <summary>
    /// Example: with Money 500 and Cost 300 the short is bought and OnInfoChangeEvent fires; with
    /// Money 200 only the tip and the log appear. Ids 1002 to 1006 each send their own tracking
    /// event, and other ids send none.
    /// </summary>
    public void BuyShort(int shortId)
    {
        ShortContent shortContent = ContentManager.Instance.FindContent<ShortContent>(shortId, ContentManager.Instance.DicShortsContents);
        if (SaveDataManager.Instance.Money >= shortContent.Cost)
        {
            SaveDataManager.Instance.BuyShort(shortId, shortContent.Cost);
            BaseDialog<TipsDialog>.Instance.ShowBuySuccessTips(shortContent.IconPath);
            RefreshItemInfo();
            if (shortId == 1002)
            {
                AlneNorAdManager.Instance.TrackEvent("cq8v84");
            }
            if (shortId == 1003)
            {
                AlneNorAdManager.Instance.TrackEvent("5hd2zy");

            }
            if (shortId == 1004)
            {
                AlneNorAdManager.Instance.TrackEvent("4cz7pk");
            }
            if (shortId == 1005)
            {
                AlneNorAdManager.Instance.TrackEvent("r1xs62");
            }
            if (shortId == 1006)
            {
                AlneNorAdManager.Instance.TrackEvent("v497qz");
            }
        }
        else
        {
            BaseDialog<TipsDialog>.Instance.ShowMoneyNoEnouoghTips();
            Debug.Log("金钱不足，解锁失败 Id:" + shortId);
        }

    }

    /// <summary>
    /// Saves the choice for the current boxer first, so the preview and any listeners see the
    /// updated data.
    /// </summary>
    public void SelectShort(int shortId)
    {
        SaveDataManager.Instance.SetShortForCurBoxer(shortId);
        PreviewShort(shortId);
        RefreshItemInfo();
    }

    private void RefreshItemInfo()
    {
        if (OnInfoChangeEvent != null)
        {
            OnInfoChangeEvent();
        }
    }
}
