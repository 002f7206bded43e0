/*
 * Contract for a UI component tagged with a UIComType that exposes its GameObject and Transform
 * and has init, set, recycle and visibility calls.
 */
using UnityEngine;

public interface IBaseComponet  
{
    bool IsVisble { get; }
    UIComType ComType { get; }
    GameObject ComGo { get; }
    Transform ComTran { get; }
    void Init();
    void SetCom();
    void Recycle();
    void SetVisble(bool isVisble);
}
