using System.Collections.Generic;
using UnityEngine;

public class UnityInAppsIntegration : MonoBehaviour
{
    public static UnityInAppsIntegration THIS;

    public string[] localPrices;
    public float[] localPriceValues;

    /// <summary>
    /// Reads the store's local prices at the same index as LevelManager.THIS.InAppIDs; empty and 0
    /// where the store has none.
    /// </summary>
    void Awake()
    {
        THIS = this;
        string[] ids = LevelManager.THIS.InAppIDs;
        localPrices = new string[ids.Length];
        localPriceValues = new float[ids.Length];
        for (int i = 0; i < ids.Length; i++)
            (localPrices[i], localPriceValues[i]) = AppStore.localPrices.GetValueOrDefault(ids[i], (string.Empty, 0f));
    }

    public void BuyProductID(string productID)
    {
        bool paid = AppStore.Buy(productID);
        Debug.Log("Purchase of " + productID + (paid ? " paid" : " not paid"));
    }
}
