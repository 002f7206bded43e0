/// <summary>
/// Normal is 0 and the default. Weak is 1, the slow and weak punch.
/// </summary>
public enum PunchSpeedType
{
    //快速攻击 强力攻击
    Normal = 0,

    //慢速攻击 弱力攻击
    Weak = 1,
}
