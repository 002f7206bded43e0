/*
 * Builds a horizontal list of glove items from the saved glove infos each time the sub-dialog is
 * shown, and handles previewing, buying and equipping a glove for the current boxer. Items call
 * back into PreviewGlove, BuyGlove and SelectGlove through the dialog passed in SetCom. Previewing
 * refreshes the bound info panel for the current boxer with that glove, changes only the glove
 * skin on the model, and then raises OnChangePreviewEvent. A purchase or a selection ends by
 * raising OnInfoChangeEvent. BindMainMenuPropertyInfo must run before the first show.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.Events;

public class MainMenuGloveSubDialog : BaseSubDialog
{
    private Text _txtTitle;
    private MainMenuBoxerInfo _mainMenuBoxerInfo;
    private Transform _gloveItemRoot;
    private ScrollRect _scrollRect;

    /// <summary>
    /// Holds the items created in AfterShow until RecycleCom recycles them and empties the list.
    /// </summary>
    private List<GloveItem> _listGloveItems = new List<GloveItem>();

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtSelect").GetComponent<Text>();
        _gloveItemRoot = PanelTran.Find("ItemPanel/Viewport/Content");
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
        MainMenuDialog.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Glove);

        _txtTitle.text = LanguageManager.Instance.GetValue(1001012);

        // The saved list is copied before sorting, so the stored order is left unchanged.
        List<JsonGloveInfo> arrInfos = new List<JsonGloveInfo>();
        arrInfos.AddRange(SaveDataManager.Instance.GloveInfos);
        arrInfos.Sort(new JsonGloveInfo.OwnUnlockCompare());
        for (int i = 0; i < arrInfos.Count; i++)
        {
            GloveItem gloveItem = new GloveItem(UIComType.GloveItem, _gloveItemRoot);
            _listGloveItems.Add(gloveItem);
            gloveItem.SetCom(arrInfos[i], this);
            gloveItem.SetVisble(true);
        }
        // Starts the preview on the glove stored for the current boxer.
        PreviewGlove(SaveDataManager.Instance.CurBoxerInfo.GloveId);

        // Resets the scroll to the left edge of the list.
        _scrollRect.horizontalNormalizedPosition = 0f;
    }

    public override void AfterHide()
    {
        base.AfterHide();

    }

    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }

    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listGloveItems.Count; i++)
        {
            _listGloveItems[i].Recycle();
        }
        _listGloveItems.Clear();
    }

    /// <summary>
    /// Raised with the previewed glove id once the panel and the skin have been updated.
    /// </summary>
    public event OnChangePreviewHandle OnChangePreviewEvent;
    public delegate void OnChangePreviewHandle(int boxerId);
    public void PreviewGlove(int gloveId)
    {
        // The info panel receives the current boxer id together with the glove id; the boxer
        // itself is not changed here.
        _mainMenuBoxerInfo.RefreshInfoInGloveMenu(SaveDataManager.Instance.CurBoxerId, gloveId);
        BoxerMainMenuManager.Instance.SetBoxerMainGloveSkin(gloveId);

        if (OnChangePreviewEvent != null)
            OnChangePreviewEvent(gloveId);
    }

    public void BuyGlove(int gloveId)
    {
        GloveContent content = ContentManager.Instance.FindContent<GloveContent>(gloveId, ContentManager.Instance.DicGlovesContents);
        // Equal money is enough: with Money 300 and Cost 300 the purchase goes through.
        if (SaveDataManager.Instance.Money >= content.Cost)
        {
            SaveDataManager.Instance.BuyGlove(gloveId, content.Cost);
            TipsDialog.Instance.ShowBuySuccessTips(content.IconPath);
            RefreshItemInfo();
            // Fixed glove ids each send their own tracking event; other ids send none.
            if ( gloveId == 1002 )
			{
				AlneNorAdManager.Instance.TrackEvent("mvjb0d",false);
			}			
			if ( gloveId == 1003 )
			{
				AlneNorAdManager.Instance.TrackEvent("5o5q2c",false);
			}			
			if ( gloveId == 1004 )
			{
				AlneNorAdManager.Instance.TrackEvent("5snhx4",false);
			}
			if ( gloveId == 1005 )
			{
				AlneNorAdManager.Instance.TrackEvent("mfkqsm",false);
			}			
			if ( gloveId == 1006 )
			{
				AlneNorAdManager.Instance.TrackEvent("avp99g",false);
			}
        }
        else
        {
            // When money is short, nothing is saved and no info-change event is raised.
            TipsDialog.Instance.ShowMoneyNoEnouoghTips();
        }
    }

    public void SelectGlove(int gloveId)
    {
        // The glove is stored against whichever boxer is current at this moment.
        SaveDataManager.Instance.SetGloveForCurBoxer(gloveId);
        PreviewGlove(gloveId);
        RefreshItemInfo();
    }

    public event OnInfoChangeHandle OnInfoChangeEvent;
    public delegate void OnInfoChangeHandle();
    private void RefreshItemInfo()
    {
        if (OnInfoChangeEvent != null)
            OnInfoChangeEvent();
    }

}
