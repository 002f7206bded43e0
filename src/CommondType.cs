/// <summary>
/// The six punches, 0 to 5, match AttackType by name and value; guard open and close are 6 and 7,
/// dodge is 8, and the moves are 9 to 12.
/// </summary>
public enum CommondType
{
    CrossLeft = 0,
    CrossRight=1,
    HookLeft=2,
    HookRight=3,
    UpHookLeft=4,
    UpHookRight=5,
    GuardOpen=6,
    GuardClose=7,
    Dodge=8,

    MoveForward=9,
    MoveBehind=10,
    MoveRight=11,
    MoveLeft=12,
}
