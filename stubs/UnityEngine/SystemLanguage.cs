// Stand-in for Unity: UnityEngine.SystemLanguage, the device language names.
namespace UnityEngine
{
    /// <summary>Device languages (Unity's values).</summary>
    public enum SystemLanguage
    {
        Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41
    }
}
