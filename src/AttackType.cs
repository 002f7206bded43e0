/// <summary>
/// Values 0 to 5 match the first six CommondType members by name and number.
/// </summary>
public enum AttackType
{
    //横拳左手
    CrossLeft = 0,
    //横拳右手
    CrossRight = 1,

    //勾拳左手
    HookLeft = 2,
    //勾拳右手
    HookRight = 3,

    //上钩拳左手
    UpHookLeft = 4,
    //上钩拳右手
    UpHookRight = 5,
}
