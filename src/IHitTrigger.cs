/*
 * Collision-trigger contract with a visibility flag and its setter, plus a Character Transform.
 */
using UnityEngine;

/// <summary>
/// 碰撞触发器接口
/// </summary>
public interface IHitTrigger
{
    bool Visble { get; }
    Transform Character { get; }
    void SetVisble(bool b);
}
