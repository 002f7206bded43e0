/// <summary>
/// Four behaviour choices, numbered 0 to 3 in declaration order.
/// </summary>
public enum BoxerBehavior
{
    Attack,
    Avoid,
    CircleRound,
    Wait,
}
