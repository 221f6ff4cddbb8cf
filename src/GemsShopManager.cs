/*
 * Fills six gem shop slots with counts and dollar prices from LevelManager when enabled, then lets
 * store-localized price strings replace the dollar prices.
 */
using UnityEngine;

public class GemsShopManager : MonoBehaviour
{
	public UnityEngine.UI.Text[] counts;

	public UnityEngine.UI.Text[] price;

	private void OnEnable()
	{
		// Reads index 0 to 5, so counts, price and gemsProducts must each hold at least six
		// entries.
		for (int i = 1; i <= 6; i++)
		{
			counts[i - 1].text = " " + LevelManager.THIS.gemsProducts[i - 1].count;
			price[i - 1].text = "$ " + LevelManager.THIS.gemsProducts[i - 1].price;
		}
		if (UnityInAppsIntegration.THIS.localPrices.Length > 0)
		{
			for (int j = 1; j <= 6; j++)
			{
				// A localized string wins only when it is nonempty and not "$0.01"; otherwise the
				// LevelManager price stays.
				if (UnityInAppsIntegration.THIS.localPrices[j - 1] != "$0.01" && UnityInAppsIntegration.THIS.localPrices[j - 1] != string.Empty)
				{
					price[j - 1].text = UnityInAppsIntegration.THIS.localPrices[j - 1];
				}
			}
		}
	}
}
