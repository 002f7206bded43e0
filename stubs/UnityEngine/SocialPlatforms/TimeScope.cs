// Stand-in for Unity: UnityEngine.SocialPlatforms (leaderboard time scope; no social service here).
namespace UnityEngine.SocialPlatforms
{
    /// <summary>Leaderboard time range.</summary>
    public enum TimeScope { Today = 0, Week = 1, AllTime = 2 }
}
