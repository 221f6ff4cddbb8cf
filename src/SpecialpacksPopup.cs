/*
 * Shows the first special in-app pack with its sale price, the price of a reference product as the
 * original, and the discount, and starts its purchase. On enable PackDetails finds both product
 * ids in LevelManager's InAppIDs and takes prices from the gemsProducts entry at the same index,
 * lets store-localized prices override them, then writes the percentage to this popup and to the
 * map label. PurchaseButtonClick records the pending purchase in InitScript before asking
 * UnityInAppsIntegration to buy the product.
 */
using System;
using TheNextFlow.UnityPlugins;
using UnityEngine;
using UnityEngine.UI;

public class SpecialpacksPopup : MonoBehaviour
{
    public Text packTitle, coinsCount, boosterCount, offerPercent_1, offerPercent_2, purchaseAmount, actualAmount;
    string productID, refProductID, pack_ID;
    int activePack, maxCount;
    float purchaseValue, strikePriceValue;
    private void OnEnable()
    {
        PackDetails();
    }


    void PackDetails()
    {
        // Only the first entry of InApp_SpecialPackValues is ever displayed or bought here.
        activePack = 0;
        pack_ID = LevelManager.THIS.InApp_SpecialPackValues[activePack].unique_index;
        maxCount = LevelManager.THIS.InApp_SpecialPackValues[activePack].MaxCount;
        productID = LevelManager.THIS.InApp_SpecialPackValues[activePack].ProductID;
        refProductID = LevelManager.THIS.InApp_SpecialPackValues[activePack].Ref_PriceID;
        // The booster label always shows the bomb count of the first pack.
        boosterCount.text = "x" + LevelManager.THIS.InApp_SpecialPackValues[0].bomb.ToString();
        // InAppIDs and gemsProducts are read as parallel arrays; if an id matches nothing, the
        // text and value keep whatever they held from an earlier enable, or 0 for the value.
        for (int i = 0; i < LevelManager.THIS.InAppIDs.Length; i++)
        {
            if (LevelManager.THIS.InAppIDs[i] == productID)
            {
                purchaseAmount.text = "$" + LevelManager.THIS.gemsProducts[i].price.ToString();
                purchaseValue = LevelManager.THIS.gemsProducts[i].price;
            }
            if (LevelManager.THIS.InAppIDs[i] == refProductID)
            {
                actualAmount.text = "$" + LevelManager.THIS.gemsProducts[i].price.ToString();
                strikePriceValue = LevelManager.THIS.gemsProducts[i].price;
            }
        }

        if (UnityInAppsIntegration.THIS.localPrices.Length > 0)
        {
            for (int i = 0; i < UnityInAppsIntegration.THIS.localPrices.Length; i++)
            {
                // localPrices, localPriceValues and InAppIDs are read at the same index; a
                // localized price replaces the base one only when it is nonempty and not "$0.01".
                if (UnityInAppsIntegration.THIS.localPrices[i] != "$0.01" && LevelManager.THIS.InAppIDs[i] == productID && UnityInAppsIntegration.THIS.localPrices[i] != string.Empty)
                {
                    purchaseAmount.text = UnityInAppsIntegration.THIS.localPrices[i];
                    purchaseValue = UnityInAppsIntegration.THIS.localPriceValues[i];
                }
                if (UnityInAppsIntegration.THIS.localPrices[i] != "$0.01" && LevelManager.THIS.InAppIDs[i] == refProductID && UnityInAppsIntegration.THIS.localPrices[i] != string.Empty)
                {
                    actualAmount.text = UnityInAppsIntegration.THIS.localPrices[i];
                    strikePriceValue = UnityInAppsIntegration.THIS.localPriceValues[i];
                }
            }
        }
        // Percent paid of the reference price, rounded up before subtracting: 2.99 against 4.99
        // gives 59.92, ceiling 60, so the labels read 40%.
        double result = purchaseValue * 100d / strikePriceValue;
        LevelManager.Instance.mapPercentage.text = (100d - Math.Ceiling(result)).ToString() + "% off";
        offerPercent_1.text = (100d - Math.Ceiling(result)).ToString() + "%";
        offerPercent_2.text = (100d - Math.Ceiling(result)).ToString() + "%";
        ChangeUITextInfo(activePack);
    }

    public void PurchaseButtonClick()
    {

        // With no network only an alert appears and no purchase state is touched.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            MobileNativePopups.OpenAlertDialog("Network", "No Internet Access", "OK", delegate
            {
                Debug.Log("Accept was pressed");
            });
        }
        else
        {
            InitScript.purchasingSpecialPack = true;
            // The gems and price are stored in InitScript statics before the store request is
            // started.
            InitScript.waitedPurchaseGems = LevelManager.THIS.InApp_SpecialPackValues[activePack].gems;
            for (int i = 0; i < LevelManager.THIS.InAppIDs.Length; i++)
            {
                if (productID == LevelManager.THIS.InAppIDs[i])
                {
                    // Stores the base gemsProducts price, not the localized value shown in the
                    // popup.
                    InitScript.purchasePriceValue = LevelManager.Instance.gemsProducts[i].price;

                    break;
                }
            }
            UnityInAppsIntegration.THIS.BuyProductID(productID);
        }
    }


    void UpdatePackDetails()
    {
        ChangeUITextInfo(activePack);
    }

    /// <summary>
    /// Fills the title and gem count for a pack index; UpdatePackDetails reuses it for activePack.
    /// </summary>
    void ChangeUITextInfo(int packNumber)
    {
        packTitle.text = LevelManager.THIS.InApp_SpecialPackValues[packNumber].packName;
        coinsCount.text = LevelManager.THIS.InApp_SpecialPackValues[packNumber].gems.ToString();
    }

    public void ButtonClickAudio()
    {
    }
}
