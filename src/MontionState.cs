/// <summary>
/// Motion states 0 to 7, from idle through attack, guard and dodge responses to hit.
/// </summary>
public enum MontionState
{
   Idle = 0,
   Attack=1,
   CloseFist=2,
   Guard=3,
   GuardResponse=4,
   Dodge=5,
   DodgeResponse=6,
   Hit=7,
}
