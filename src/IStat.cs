/// <summary>
/// 游戏统计接口
/// </summary>
using System.Collections.Generic;

public interface IStat
{
    /// <summary>
    /// Start, Finish and Fail identify a level only by its name string.
    /// </summary>
    void Init(string appKey, string channel);
    //开始游戏关卡
    void StartLevel(string level);
    //完成游戏关卡
    void FinishLevel(string level);
    //失败游戏关卡
    void FailLevel(string level);
    //自定义事件
    void Event(string eventId);
    //自定义事件，带详细信息
    void Event(string eventId, Dictionary<string, string> attributes);
}
