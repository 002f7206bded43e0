/*
 * Lists the rewards of one rank-score milestone in a dialog. Init wires the close button, which
 * plays a click and hides the dialog. ShowRankAwardInfo opens the dialog, clears the old rows
 * through RecycleCom, then adds one RankAwardInfoItem for each award id in content.ListAwardId.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists what one rank-score milestone gives, one RankAwardInfoItem a reward.
/// </summary>
public class RankAwardInfoDialog : BaseDialog<RankAwardInfoDialog>
{
    private Text _txtTitle;
    private Text _txtDes;
    private Transform _itemRoot;
    private Button _btnClose;

    /// <summary>
    /// Rows made by the last ShowRankAwardInfo; RecycleCom recycles them and empties the list.
    /// </summary>
    private List<RankAwardInfoItem> _listItems = new List<RankAwardInfoItem>();

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _itemRoot = PanelTran.Find("Window/Content/ItemRoot");
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _btnClose.onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        });
    }

    /// <summary>
    /// Opens on top and rebuilds the rows from the milestone's award list.
    /// </summary>
    public void ShowRankAwardInfo(RankScoreAwardContent content)
    {
        Show();
        SetHierarchy(true);
        // Without this step, the rows of the milestone shown before would stay in _listItems and
        // be listed with the new ones.
        RecycleCom();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1012002);
        // The milestone's score fills text 1012003; a RankScore of 500 is inserted as "500".
        _txtDes.text = LanguageManager.Instance.GetValueToFormat(1012003, content.RankScore.ToString());
        for (int i = 0; i < content.ListAwardId.Count; i++)
        {
            RankAwardInfoItem item = new RankAwardInfoItem(UIComType.RankAwardInfoItem, _itemRoot);
            _listItems.Add(item);
            // Each id is looked up in the AwardList table; an empty ListAwardId leaves no rows.
            item.SetCom(ContentManager.Instance.FindContent<AwardListContent>(content.ListAwardId[i],
                ContentManager.Instance.DicAwardListContents));
            item.SetVisble(true);
        }
    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listItems.Count; i++)
        {
            _listItems[i].Recycle();
        }
        _listItems.Clear();
    }
}
