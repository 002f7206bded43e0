/// <summary>
/// 音效类型
/// </summary>
public enum SoundType
{
    /// <summary>
    /// Numbered from 1: effects are 1, background music is 2.
    /// </summary>
    Sound=1,//效果声
    Music=2,//背景音乐
}
