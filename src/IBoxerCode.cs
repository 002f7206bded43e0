/// <summary>
/// Anything that exposes a read-only integer BoxerCode.
/// </summary>
public interface IBoxerCode  
{
   int BoxerCode { get; }
}
