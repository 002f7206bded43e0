/// <summary>
/// A store product entry; only the recharge dialog's unused product list names it.
/// </summary>
public class IAPItem
{
}
