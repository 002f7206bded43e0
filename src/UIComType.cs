/// <summary>
/// Identifies which kind of UI item an IBaseComponet is, numbered 0 to 11.
/// </summary>
public enum UIComType
{
    GloveItem=0,
    BoxerItem=1,
    ShortItem=2,
    ClubCreateFlagItem=3,
    ClubCreateColorItem=4,
    ClubCreateBoxerItem=5,
    ClubRankInfoItem=6,
    RankAwardItem=7,
    RankAwardInfoItem=8,
    RechargeItem=9,
    FreeGetItem=10,
    MessageItem=11,
}
