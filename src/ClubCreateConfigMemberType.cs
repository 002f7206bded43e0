/// <summary>
/// Picks one club-creation config field: flag icon, colour icon or boxer, numbered 1 to 3.
/// </summary>
public enum ClubCreateConfigMemberType
{
    FlagIconPath = 1,
    ColorIconPath = 2,
    BoxerId = 3,
}
