/*
 * Holds price labels for display, giving each product an original price and a current price, with
 * the currency symbol already in the text.
 */
using UnityEngine;

public class PayConfig
{
    /// <summary>
    /// These are strings rather than numbers, so any calculation would first have to strip the
    /// currency symbol and parse the rest.
    /// </summary>
    public const string VIP_ORIGINAL_PRICE_LORROFEN = "￥96.00";
    public const string VIP_PRICE_LORROFEN = "￥48.00";
    public const string ZOMBIE_ORIGINAL_PRICE_LORROFEN = "￥96.00";
    public const string ZOMBIE_PRICE_LORROFEN = "￥48.00";
    public const string VIP_ORIGINAL_PRICE_AlneNor = "$15.99";
    public const string VIP_PRICE_AlneNor = "$7.99";
    public const string SUPER_PACKAGE_ORIGINAL_PRICE_AlneNor = "$2.99";
    public const string SUPER_PACKAGE_PRICE_AlneNor = "$1.99";
    public const string NOADV_ORIGINAL_PRICE_AlneNor = "$1.99";
    public const string NOADV_PRICE_AlneNor = "$0.99";
}
