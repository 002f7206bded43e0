/// <summary>
/// Four stat kinds numbered 0 to 3.
/// </summary>
public enum PropertyType
{
    Vitality = 0,
    Strength=1,
    Stamina=2,
    Speed=3,
}
