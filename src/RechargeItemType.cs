/// <summary>
/// Money and energy are 1 and 2, and their Free variants are 3 and 4.
/// </summary>
public enum RechargeItemType
{
    Money=1,
    Energy=2,
    FreeMoney = 3,
    FreeEnergy = 4,
}
