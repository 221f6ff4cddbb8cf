// Stand-in for the device's app store, billing that is not rebuilt: it holds the local prices put
// into it per product id (none by default) and answers every purchase unpaid.
using System;
using System.Collections.Generic;

public static class AppStore
{
    public static Dictionary<string, (string text, float value)> localPrices = new Dictionary<string, (string text, float value)>();

    /// <summary>
    /// Returns whether the product was paid for: never, here.
    /// </summary>
    public static bool Buy(string productID)
    {
        Console.WriteLine("[Store] purchase of " + productID + " asked");
        return false;
    }
}
