using UnityEngine;

public class InitScript : MonoBehaviour
{
    /// <summary>
    /// Set by SpecialpacksPopup when a special pack purchase starts.
    /// </summary>
    public static bool purchasingSpecialPack;
    public static int waitedPurchaseGems;
    public static float purchasePriceValue;
}
