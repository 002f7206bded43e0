/// <summary>
/// 碰撞器形状
/// </summary>
public enum ColliderSharp
{
    //球体
    Sphere=1,

    //方体
    Box=2,
}
