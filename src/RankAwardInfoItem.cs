/*
 * Displays one reward entry. SetCom colours the frame, loads the icon from the content table that
 * matches the award type, and shows either the award count or a localized unlock label.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankAwardInfoItem : BaseComponet
{
    private Image _imgIcon;

    private Text _txtExtraDes;

    private Image _imgFrame;

    public RankAwardInfoItem(UIComType type, Transform father) : base(type, father)
    {
    }

    /// <summary>
    /// Init must run before SetCom, which writes to the three widgets cached here.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // The frame is the Image on the root transform itself, not on a child.
        _imgFrame = ComTran.GetComponent<Image>();
        _imgIcon = ComTran.Find("ImgItem").GetComponent<Image>();
        _txtExtraDes = ComTran.Find("TxtName").GetComponent<Text>();
    }

    public void SetCom(AwardListContent content)
    {
        _imgFrame.color = content.FrameColor;
        // ItemId is looked up in a different content dictionary for each AwardType; a type outside
        // these four leaves the icon from any earlier binding.
        switch (content.AwardType)
        {
            case AwardType.Boxer:
                var boxerContent = ContentManager.Instance.FindContent<BoxerContent>(content.ItemId,
                    ContentManager.Instance.DicBoxerContents);
                _imgIcon.sprite = UITools.LoadSprite(boxerContent.IconPath);
                break;
            case AwardType.Glove:
                var gloveContent = ContentManager.Instance.FindContent<GloveContent>(content.ItemId,
                    ContentManager.Instance.DicGlovesContents);
                _imgIcon.sprite = UITools.LoadSprite(gloveContent.IconPath);
                break;
            case AwardType.Item:
                var itemContent = ContentManager.Instance.FindContent<ItemContent>(content.ItemId,
                    ContentManager.Instance.DicItemContents);
                _imgIcon.sprite = UITools.LoadSprite(itemContent.IconPath);
                break;
            case AwardType.Short:
                var shortContent = ContentManager.Instance.FindContent<ShortContent>(content.ItemId,
                    ContentManager.Instance.DicShortsContents);
                _imgIcon.sprite = UITools.LoadSprite(shortContent.IconPath);
                break;
        }

        // Get shows the raw Count, so a count of 3 becomes "3"; Unlock shows fixed localized text;
        // any other way leaves the label unchanged.
        switch (content.AwardWay)
        {
            case AwardWay.Get:
                _txtExtraDes.text = content.Count.ToString();
                break;
            case AwardWay.Unlock:
                _txtExtraDes.text = LanguageManager.Instance.GetValue(1012001);
                break;
        }
    }

    public override void Recycle()
    {
        base.Recycle();
    }
}
