/// <summary>
/// Supported languages: Chinese is 1 and English is 2.
/// </summary>
public enum LanguageType
{
    Chinese=1,
    English=2,
}
