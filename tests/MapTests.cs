using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests
{
    /// <summary>
    /// Set runs before SetActive, so the fields are filled when Awake and OnEnable run; a null set
    /// only activates.
    /// </summary>
    static T Create<T>(Action<T> set) where T : MonoBehaviour, new()
    {
        GameObject gameObject = new GameObject();
        T script = gameObject.AddComponent<T>();
        set?.Invoke(script);
        gameObject.SetActive(true);
        return script;
    }

    static Text[] Texts(int count) => Enumerable.Range(0, count).Select(_ => new Text()).ToArray();

    /// <summary>
    /// Console stays redirected after this call, so a test's assertions see everything written
    /// after it.
    /// </summary>
    static StringWriter Capture()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    /// <summary>
    /// Six gem packs and a special pack at 4.99 measured against gems_4 at 7.99.
    /// </summary>
    static void Scene(params (string id, string text, float value)[] localPrices)
    {
        // The dictionary is static, so prices left by an earlier test are cleared before
        // UnityInAppsIntegration copies it at activation.
        AppStore.localPrices.Clear();
        foreach (var (id, text, value) in localPrices)
            AppStore.localPrices[id] = (text, value);
        float[] prices = { 0.99f, 1.99f, 4.99f, 7.99f, 9.99f, 19.99f, 4.99f };
        Create<LevelManager>(level =>
        {
            level.InAppIDs = new[] { "gems_1", "gems_2", "gems_3", "gems_4", "gems_5", "gems_6", "special_1" };
            // Counts run 100 to 700, (i + 1) * 100; the shop shows only the first six.
            level.gemsProducts = prices.Select((price, i) => new GemsProduct { count = (i + 1) * 100, price = price }).ToArray();
            level.InApp_SpecialPackValues = new List<SpecialPackValues> { new SpecialPackValues { packName = "Starter", gems = 500, bomb = 3, ProductID = "special_1", Ref_PriceID = "gems_4" } };
            level.mapPercentage = new Text();
        });
        // Created after LevelManager, so its Awake finds LevelManager.THIS with these ids.
        Create<UnityInAppsIntegration>(null);
    }

    static GemsShopManager Shop() => Create<GemsShopManager>(shop => { shop.counts = Texts(6); shop.price = Texts(6); });

    static SpecialpacksPopup Popup() => Create<SpecialpacksPopup>(popup =>
    {
        Text[] texts = Texts(7);
        (popup.packTitle, popup.coinsCount, popup.boosterCount, popup.offerPercent_1, popup.offerPercent_2, popup.purchaseAmount, popup.actualAmount) = (texts[0], texts[1], texts[2], texts[3], texts[4], texts[5], texts[6]);
    });

    static UISettingsMap Map()
    {
        // Activated first, so SocialController.Instance exists before the map's buttons are
        // clicked.
        Create<SocialController>(null);
        return Create<UISettingsMap>(map => (map.facebookButton, map.facebookLogoutButton, map.facebookButtonSettings, map.facebookLogoutButtonSettings) = (new GameObject(), new GameObject(), new GameObject(), new GameObject()));
    }

    /// <summary>
    /// Login, logout, settings login, settings logout: 1 where active.
    /// </summary>
    static string Shown(UISettingsMap map) => string.Concat(new[] { map.facebookButton, map.facebookLogoutButton, map.facebookButtonSettings, map.facebookLogoutButtonSettings }.Select(button => button.activeSelf ? "1" : "0"));

    /// <summary>
    /// OfferStartDay is set startDaysAgo days before today's day of year; one Update then writes
    /// the timer text that is returned.
    /// </summary>
    static string Timer(int startDaysAgo, int onDataStart)
    {
        PlayerPrefs.SetInt("OfferStartDay", DateTime.Now.DayOfYear - startDaysAgo);
        PlayerPrefs.SetInt("OnDataStart", onDataStart);
        GameObject gameObject = new GameObject();
        OfferTimer timer = gameObject.AddComponent<OfferTimer>();
        timer.Timertext = new Text();
        gameObject.SetActive(true);
        gameObject.SendMessage("Update");
        return timer.Timertext.text;
    }

    [Fact]
    public void GemShopShowsSixSlotsWithLocalPrices()
    {
        // Only gems_2 has a local price, so it replaces "$ 1.99"; the other slots keep "$ " and
        // the configured price.
        Scene(("gems_2", "2,29 €", 2.29f));
        GemsShopManager shop = Shop();
        Assert.Equal(new[] { " 100", " 200", " 300", " 400", " 500", " 600" }, shop.counts.Select(t => t.text));
        Assert.Equal(new[] { "$ 0.99", "2,29 €", "$ 4.99", "$ 7.99", "$ 9.99", "$ 19.99" }, shop.price.Select(t => t.text));
    }

    /// <summary>
    /// 4.99 against 7.99 is 62.45%, rounded up to 63 before it is taken from 100.
    /// </summary>
    [Fact]
    public void SpecialPackOfferShowsPackZeroAndRoundedUpPercent()
    {
        Scene();
        SpecialpacksPopup popup = Popup();
        Assert.Equal(new[] { "Starter", "500", "x3", "$4.99", "$7.99", "37%", "37%" },
            new[] { popup.packTitle, popup.coinsCount, popup.boosterCount, popup.purchaseAmount, popup.actualAmount, popup.offerPercent_1, popup.offerPercent_2 }.Select(t => t.text));
        // The same rounded percent also appears on the map.
        Assert.Equal("37% off", LevelManager.THIS.mapPercentage.text);
    }

    [Fact]
    public void LocalPriceOfOneCentOrEmptyKeepsTheConfiguredPrice()
    {
        // Neither one cent nor an empty text counts as a price, so gems_4 stays at 7.99 as the
        // reference and the offer stays at 37%.
        Scene(("gems_1", "$0.01", 0.01f), ("gems_2", "", 0f), ("gems_4", "$0.01", 0.01f), ("special_1", "", 0f));
        Assert.Equal(new[] { "$ 0.99", "$ 1.99" }, Shop().price.Take(2).Select(t => t.text));
        SpecialpacksPopup popup = Popup();
        Assert.Equal(new[] { "$4.99", "$7.99", "37%" }, new[] { popup.purchaseAmount, popup.actualAmount, popup.offerPercent_1 }.Select(t => t.text));
    }

    [Fact]
    public void SpecialPackPurchaseSetsThePackAndAsksTheStore()
    {
        // The special pack's local 5.49 is expected not to reach purchasePriceValue, which keeps
        // the configured 4.99.
        Scene(("special_1", "5,49 €", 5.49f));
        // InitScript's fields are static and outlive earlier tests, so they are cleared before the
        // click.
        InitScript.purchasingSpecialPack = false;
        InitScript.waitedPurchaseGems = 0;
        InitScript.purchasePriceValue = 0;
        StringWriter output = Capture();
        Popup().PurchaseButtonClick();
        Assert.True(InitScript.purchasingSpecialPack);
        Assert.Equal(500, InitScript.waitedPurchaseGems);
        Assert.Equal(4.99f, InitScript.purchasePriceValue);
        Assert.Contains("Purchase of special_1 not paid", output.ToString());
    }

    [Fact]
    public void OfferTimerStoresTheStartDayOnFirstRun()
    {
        // Taken before the run, so the remaining time shown can be at most two seconds shorter
        // than this.
        TimeSpan left = DateTime.Today.AddDays(1) - DateTime.Now;
        string text = Timer(3, 0);
        // With OnDataStart 0, the stored start three days back is ignored and the week restarts at
        // Day 06.
        Assert.Matches(@"^Day 06:\d+:\d+:\d+$", text);
        // Substring(7) drops the seven characters of "Day 06:" and leaves a parseable time.
        Assert.InRange((left - TimeSpan.Parse(text.Substring(7))).TotalSeconds, 0, 2);
        Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("OfferStartDay"));
    }

    [Theory]
    [InlineData(2, "Day 04:")]
    [InlineData(7, "Day 06:")]
    [InlineData(-1, "Day 06:")]
    public void OfferTimerRestartsTheWeekAfterSevenDaysOrOnANegativeCount(int startDaysAgo, string day)
    {
        // Two days in leaves Day 04; seven days ago and one day ahead both restart the week at Day
        // 06.
        Assert.StartsWith(day, Timer(startDaysAgo, 1));
    }

    [Fact]
    public void FacebookButtonsFollowOnfirstLogin()
    {
        PlayerPrefs.SetInt("OnfirstLogin", 1);
        // OnfirstLogin 1 shows only the two logout buttons.
        Assert.Equal("0101", Shown(Map()));
        PlayerPrefs.SetInt("OnfirstLogin", 0);
        Assert.Equal("1010", Shown(Map()));
    }

    /// <summary>
    /// A third click within a second of the first and of the logout is dropped by the click guard.
    /// </summary>
    [Fact]
    public void FacebookLoginThenLogoutThenGuardedClick()
    {
        // Logged out with the pref at 0, so the first click logs in.
        FB.LogOut();
        PlayerPrefs.SetInt("OnfirstLogin", 0);
        UISettingsMap map = Map();
        StringWriter output = Capture();
        map.FB_LoginClick();
        Assert.True(FB.IsLoggedIn);
        Assert.Equal(1, PlayerPrefs.GetInt("OnfirstLogin"));
        Assert.Equal("0101", Shown(map));
        // The second click logs out.
        map.FB_LoginClick();
        Assert.Contains("Facebook Logout", output.ToString());
        Assert.False(FB.IsLoggedIn);
        Assert.Equal(0, PlayerPrefs.GetInt("OnfirstLogin"));
        Assert.Equal("1010", Shown(map));
        // The third click comes within the guard's second and leaves the player logged out.
        map.FB_LoginClick();
        Assert.False(FB.IsLoggedIn);
    }

    [Fact]
    public void OfflineThePurchaseAndFacebookShowOnlyAnAlert()
    {
        Scene();
        FB.LogOut();
        PlayerPrefs.SetInt("OnfirstLogin", 0);
        InitScript.purchasingSpecialPack = false;
        SpecialpacksPopup popup = Popup();
        UISettingsMap map = Map();
        StringWriter output = Capture();
        // Set after the objects are built and restored in finally, because the field is static and
        // other tests expect the network reachable.
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            popup.PurchaseButtonClick();
            map.FB_LoginClick();
            map.FBLogOut();
        }
        finally
        {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(3, lines.Count(line => line.StartsWith("[Dialog] Network: No Internet Access")));
        Assert.Equal(3, lines.Count(line => line == "Accept was pressed"));
        // Six lines are three alerts and three accept messages, so neither the store nor Facebook
        // was called.
        Assert.Equal(6, lines.Length);
        Assert.False(InitScript.purchasingSpecialPack);
        Assert.False(FB.IsLoggedIn);
        Assert.Equal("1010", Shown(map));
    }
}
