using UnityEngine;

/// <summary>
/// Texts of the language table in the current language, which is kept in PlayerPrefs so that the
/// next launch starts in it (English until a language is chosen).
/// </summary>
public class LanguageManager
{
    private const string PREFS_KEY = "LanguageType";

    private static LanguageManager _instance;

    /// <summary>
    /// Made on first use, in the saved language.
    /// </summary>
    public static LanguageManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LanguageManager();
                _instance.CurLanguageType = (LanguageType)PlayerPrefs.GetInt(PREFS_KEY, (int)LanguageType.English);
            }
            return _instance;
        }
    }

    public LanguageType CurLanguageType { get; private set; }

    /// <summary>
    /// Switches the language and saves the choice. Texts already shown keep theirs until redrawn.
    /// </summary>
    public void ChangeLanguageType(LanguageType type)
    {
        CurLanguageType = type;
        PlayerPrefs.SetInt(PREFS_KEY, (int)type);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The text of id in the current language; an id missing from the table gives the id itself.
    /// </summary>
    public string GetValue(int id)
    {
        string value;
        GetValue(id, out value);
        return value;
    }

    /// <summary>
    /// False, with the id itself as value, when the table has no such id.
    /// </summary>
    public bool GetValue(int id, out string value)
    {
        LanguageContent content = ContentManager.Instance.FindContent(id, ContentManager.Instance.DicLanguageContents);
        if (content == null)
        {
            value = id.ToString();
            return false;
        }
        value = CurLanguageType == LanguageType.Chinese ? content.Chinese : content.English;
        return true;
    }

    /// <summary>
    /// The text of id with its {0}, {1} ... slots filled from args.
    /// </summary>
    public string GetValueToFormat(int id, params string[] args)
    {
        return string.Format(GetValue(id), args);
    }
}
