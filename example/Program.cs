// Plays the engine's part for the map scene: sets up its objects as the scene holds them,
// activates them, runs a frame, presses the buttons and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The GameObject is handed out through the out parameter so it can be activated later in scene
// order; until then it stays inactive, so fields set here are in place before Awake runs.
static T Add<T>(out GameObject gameObject) where T : MonoBehaviour, new() => (gameObject = new GameObject()).AddComponent<T>();
static Text[] Texts(int count) => Enumerable.Range(0, count).Select(_ => new Text()).ToArray();

// 1. The scene's objects, with their fields as the scene holds them.
LevelManager level = Add<LevelManager>(out GameObject levelObject);
// These ids line up by index with gemsProducts and with the local prices UnityInAppsIntegration
// copies; the last one is the special pack's ProductID.
level.InAppIDs = new[] { "gems_100", "gems_250", "gems_600", "gems_1300", "gems_2800", "gems_6000", "special_starter" };
float[] prices = { 0.99f, 1.99f, 4.99f, 9.99f, 19.99f, 39.99f, 4.99f };
int[] counts = { 100, 250, 600, 1300, 2800, 6000, 500 };
// Index i pairs counts[i] with prices[i], so index 2 is 600 gems at 4.99.
level.gemsProducts = prices.Select((price, i) => new GemsProduct { count = counts[i], price = price }).ToArray();
// The pack is measured against gems_1300, which sits at index 3 at 9.99.
level.InApp_SpecialPackValues = new List<SpecialPackValues>
{
    new SpecialPackValues { packName = "Starter Pack", gems = 500, bomb = 3, ProductID = "special_starter", Ref_PriceID = "gems_1300" }
};
level.mapPercentage = new Text();
// Local prices must be registered before storeObject activates, because UnityInAppsIntegration
// reads AppStore.localPrices only in its Awake; ids with no entry get an empty text and 0.
AppStore.localPrices["gems_250"] = ("1,89 €", 1.89f);
// The tests expect a one-cent local price to be ignored, so gems_600 should still show its
// configured 4.99.
AppStore.localPrices["gems_600"] = ("$0.01", 0.01f);
// The store comes after the level in the activation order below, because its Awake reads
// LevelManager.THIS.InAppIDs.
Add<UnityInAppsIntegration>(out GameObject storeObject);
Add<SocialController>(out GameObject socialObject);
GemsShopManager shop = Add<GemsShopManager>(out GameObject shopObject);
(shop.counts, shop.price) = (Texts(6), Texts(6));
SpecialpacksPopup popup = Add<SpecialpacksPopup>(out GameObject popupObject);
Text[] texts = Texts(7);
(popup.packTitle, popup.coinsCount, popup.boosterCount, popup.offerPercent_1, popup.offerPercent_2, popup.purchaseAmount, popup.actualAmount)
    = (texts[0], texts[1], texts[2], texts[3], texts[4], texts[5], texts[6]);
OfferTimer timer = Add<OfferTimer>(out GameObject timerObject);
timer.Timertext = new Text();
UISettingsMap map = Add<UISettingsMap>(out GameObject mapObject);
// Button order is login, logout, settings login, settings logout; all four start inactive.
GameObject[] buttons = { new GameObject(), new GameObject(), new GameObject(), new GameObject() };
(map.facebookButton, map.facebookLogoutButton, map.facebookButtonSettings, map.facebookLogoutButtonSettings) = (buttons[0], buttons[1], buttons[2], buttons[3]);
void Facebook(string step) => Console.WriteLine(step + " (login, logout, settings login, settings logout): " + string.Join(", ", buttons.Select(b => b.activeSelf)));

// 2. Activation in the scene's order, one frame, and what the player sees.
foreach (GameObject gameObject in new[] { levelObject, storeObject, socialObject, shopObject, popupObject, timerObject, mapObject })
    gameObject.SetActive(true);
// SendMessage finds Update by reflection on each component of this object only, so only the timer
// gets a frame.
timerObject.SendMessage("Update");
// Zip pairs each of the six count texts with its price text.
Console.WriteLine("Gem shop: " + string.Join(" | ", shop.counts.Zip(shop.price, (count, price) => count.text + " for " + price.text)));
Console.WriteLine("Special pack: " + string.Join(" | ", texts.Select(t => t.text)) + "; map: " + level.mapPercentage.text);
Console.WriteLine("Offer timer: " + timer.Timertext.text);
Facebook("Facebook buttons");

// 3. The buttons.
popup.PurchaseButtonClick();
// AppStore.Buy always answers unpaid, so these values show what the popup recorded before asking
// the store.
Console.WriteLine("Purchase: purchasingSpecialPack " + InitScript.purchasingSpecialPack + ", waitedPurchaseGems " + InitScript.waitedPurchaseGems
    + ", purchasePriceValue " + InitScript.purchasePriceValue);
map.FB_LoginClick();
Facebook("After login");
// With OnfirstLogin now 1, the same button logs out.
map.FB_LoginClick();
Facebook("After logout");
