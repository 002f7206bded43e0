using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's info panel, shared by the boxer, glove and shorts menus: the previewed thing's name
/// and the four stat bars of the boxer, with the previewed glove or shorts added in.
/// </summary>
public class MainMenuBoxerInfo
{
    private Text _txtName;
    private UiboxerPropertyInfo[] _propertyInfos;

    public MainMenuBoxerInfo(GameObject root)
    {
        Transform tran = root.transform;
        _txtName = tran.Find("TxtName").GetComponent<Text>();
        _propertyInfos = new[]
        {
            new UiboxerPropertyInfo(tran.Find("Vitality"), UiboxerPropertyInfo.PropertyType.Vitality),
            new UiboxerPropertyInfo(tran.Find("Strength"), UiboxerPropertyInfo.PropertyType.Strength),
            new UiboxerPropertyInfo(tran.Find("Stamina"), UiboxerPropertyInfo.PropertyType.Stamina),
            new UiboxerPropertyInfo(tran.Find("Speed"), UiboxerPropertyInfo.PropertyType.Speed),
        };
    }

    /// <summary>
    /// The boxer's name (Chinese or English as the language is) and its own stats.
    /// </summary>
    public void RefreshInfoInBoxerMenu(int boxerId)
    {
        BoxerContent boxer = FindBoxer(boxerId);
        _txtName.text = LanguageManager.Instance.CurLanguageType == LanguageType.Chinese ? boxer.CnName : boxer.Name;
        ShowProperty(boxer, 0, 0, 0, 0);
    }

    /// <summary>
    /// The glove's name and the boxer's stats with the glove's added.
    /// </summary>
    public void RefreshInfoInGloveMenu(int boxerId, int gloveId)
    {
        GloveContent glove = ContentManager.Instance.FindContent<GloveContent>(gloveId, ContentManager.Instance.DicGlovesContents);
        _txtName.text = LanguageManager.Instance.GetValue(glove.NameId);
        ShowProperty(FindBoxer(boxerId), glove.Vitality, glove.Strength, glove.Stamina, glove.Speed);
    }

    /// <summary>
    /// The shorts' name and the boxer's stats with the shorts' added.
    /// </summary>
    public void RefreshInfoInShortMenu(int boxerId, int shortId)
    {
        ShortContent shorts = ContentManager.Instance.FindContent<ShortContent>(shortId, ContentManager.Instance.DicShortsContents);
        _txtName.text = LanguageManager.Instance.GetValue(shorts.NameId);
        ShowProperty(FindBoxer(boxerId), shorts.Vitality, shorts.Strength, shorts.Stamina, shorts.Speed);
    }

    private BoxerContent FindBoxer(int boxerId)
    {
        return ContentManager.Instance.FindContent<BoxerContent>(boxerId, ContentManager.Instance.DicBoxerContents);
    }

    private void ShowProperty(BoxerContent boxer, int vitality, int strength, int stamina, int speed)
    {
        BoxerContent total = new BoxerContent
        {
            Vitality = boxer.Vitality + vitality,
            Strength = boxer.Strength + strength,
            Stamina = boxer.Stamina + stamina,
            Speed = boxer.Speed + speed,
        };
        for (int i = 0; i < _propertyInfos.Length; i++)
        {
            _propertyInfos[i].RefreshInfo(total);
        }
    }
}
