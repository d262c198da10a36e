/*
 * Holds the store product identifiers for cash and gold packs, the amount each pack grants, and
 * each pack's price as compile-time values. Arrays line the amounts and prices up by position.
 */
using UnityEngine;
public static class Constants
{
    //for In-App Items purchase Ids'
    public const string InAppID_AdRemoval = "szs.noad";
    public const string InAppID_Cash1 = "szs.250cash";
    public const string InAppID_Cash2 = "szs.500cash";
    public const string InAppID_Cash3 = "szs.1000cash";
    public const string InAppID_Cash4 = "szs.2500cash";
    public const string InAppID_Cash5 = "szs.5000cash ";
    public const string InAppID_Cash6 = "";

    public const string InAppID_Gold1 = "szs.10bars";
    public const string InAppID_Gold2 = "szs.50bars";
    public const string InAppID_Gold3 = "szs.100bars";
    public const string InAppID_Gold4 = "szs.200bars";
    public const string InAppID_Gold5 = "szs.500bars";
    public const string InAppID_Gold6 = "szs.750bars";

    public const int Cash1 = 250;
    public const int Cash2 = 500;
    public const int Cash3 = 1000;
    public const int Cash4 = 2500;
    public const int Cash5 = 5000;
    public const int Cash6 = 0;
    public const int Gold1 = 10;
    public const int Gold2 = 50;
    public const int Gold3 = 100;
    public const int Gold4 = 200;
    public const int Gold5 = 500;
    public const int Gold6 = 750;

    /// <summary>
    /// Index i here matches InAppPriceForCash[i]. For example, index 2 gives 1000 cash at 6.99.
    /// </summary>
    public static readonly int[] InAppItemsForCash = { Cash1, Cash2, Cash3, Cash4, Cash5, Cash6 };
    /// <summary>
    /// Matches InAppPriceForGold by index. For example, index 5 gives 750 gold at 34.99.
    /// </summary>
    public static readonly int[] InAppItemsForGold = { Gold1, Gold2, Gold3, Gold4, Gold5, Gold6 };

    /// <summary>
    /// Prices are stored as plain doubles. Their currency is not defined here.
    /// </summary>
    public static readonly double[] InAppPriceForCash = { 0.99,3.99,6.99,11.99,24.99,600.00};
    public static readonly double[] InAppPriceForGold = {0.99,3.99,6.99,11.99, 24.99,34.99 };

   
}
