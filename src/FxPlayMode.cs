/// <summary>
/// 特效播放模式
/// </summary>
public enum FxPlayMode
{
    //世界坐标系中播放
    WorldPos,
    //挂件相对坐标系中播放
    LocalPos,
}
