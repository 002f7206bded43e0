/// <summary>
/// Sound loader contract: a Code set through InitCode, and sounds ordered, played with a delay and
/// stopped by id.
/// </summary>
public interface ISoundLoader  
{
    int Code { get; }
    void InitCode(int code);
    void OrderSound(int id);
    void Play(int id, float delay);
    void Stop(int id);
}
