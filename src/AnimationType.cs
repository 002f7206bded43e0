/// <summary>
/// Animation ids are grouped in bands that step by 10000, one band each for move, attack, guard,
/// dodge, hit and KO, then ready, rest and win. Members with no value count up by one from their
/// band's start, so MoveBehind is 10002 and Win is 70003.
/// </summary>
public enum AnimationType
{
    //移动
    MoveForward = 10001,
    MoveBehind      ,
    MoveLeft        ,
    MoveRigth       ,
    Idle            ,   
    WeakIdle        ,

    //攻击
    CrossLeft = 20001,
    CrossRight      ,
    HookLeft        ,
    HookRight       ,
    UpHookLeft      ,
    UpHookRight     ,

    //防守
    Guard = 30001,
    IdleToGuard     ,
    GuardToIdle     ,
    GuardHead       ,
    GuardLeft       ,
    GuardRight      ,
    

    //闪避
    DodgeBehind= 40001,
    DodgeLeft       ,
    DodgeRight      ,
    DodgeSquats     ,
    Dodge,

    //damage
    HitFront= 50001,
    HitLeft         ,
    HitRight        ,

    //死亡
    KOCross  = 60001,
    KOHookLeft      ,
    KOHookRight     ,

    ReadyPose = 70001,
    Rest            ,
    Win    
}
