/// <summary>
/// 碰撞类型
/// </summary>
public enum HitBoxType
{
    /// <summary>
    /// The fists are 1 and 2, the head and body targets are 3 and 4, and dodge is 5.
    /// </summary>
    HitBox_HitLeftFist = 1,
    HitBox_HitRightFist = 2,

    HitBox_Head = 3,
    HitBox_Body = 4,

    HitBox_Dodge = 5,
}
