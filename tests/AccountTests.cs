/*
 * Drives the account-side game objects through a fresh game and checks what each one writes back
 * to GameManager, SaveData and its Text fields. Each test builds its objects under an inactive
 * Root, fills in their serialized fields, then activates the root so startup runs on the next
 * EngineHost frame. Time is moved with EngineHost.Run, Frame, ApplicationPause and
 * ApplicationFocus, and clicks go through EngineHost.Click. The checks cover energy refill, energy
 * bought for coins, the balance labels, the remove-ads purchase and the daily local notification.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

public class AccountTests : GameTest
{
    [Fact]
    public void EnergyRefillsOnTimeCountsTimeAwayAndStopsAtFive()
    {
        GameManager gm = StartGame();
        gm.Energy = 1;
        // The last energy time is stored as text twelve minutes in the past, so the refill starts
        // partway through a five-minute interval rather than at zero.
        gm.EnergyTime = DateTime.Now.AddMinutes(-12).ToString();
        GameObject root = Root();
        var refill = Add<EnergyNewRefill>("Energy", root);
        refill.timerSpanInMinutes = 25;
        refill.energyIncrementIntervalInMinutes = 5;
        Text timer = Add<Text>("Timer", root);
        timer.tag = "timer";
        Text value = Add<Text>("EnergyValue", root);
        value.tag = "EnergyValue";
        root.SetActive(true);
        EngineHost.Run(1.02f);

        Assert.Same(timer, refill.timerText);
        // About one second after start, the countdown reads just under three minutes, formatted as
        // hours:minutes:seconds without zero padding.
        Assert.Matches("^0:2:5[6-9]$", timer.text);
        // Three more minutes cover the rest of the interval, so one point is added. The new value
        // appears in GameManager, the label and the save alike.
        EngineHost.Run(180);
        Assert.Equal(2, gm.Energy);
        Assert.Equal("2", value.text);
        Assert.Equal(2, SaveData.Instance.Energy);

        EngineHost.ApplicationPause(true);
        // The time is rewound while the app is paused. Sixteen minutes at one point per five
        // minutes gives three points, and 2 + 3 lands exactly on five when focus returns.
        gm.EnergyTime = DateTime.Now.AddMinutes(-16).ToString();
        EngineHost.ApplicationFocus(true);
        Assert.Equal(5, gm.Energy);
        Assert.Equal("5", value.text);
        Assert.Equal(5, SaveData.Instance.Energy);
    }

    [Fact]
    public void AnEnergyPointIsBoughtForCoinsAndTheShopShowsTheCount()
    {
        GameManager gm = StartGame();
        gm.Energy = 3;
        GameObject root = Root();
        var shop = Add<EnergyManager>("EnergyShop", root);
        shop.Coins = Add<Text>("Coins", root);
        shop.buyPopup = Popup("BuyPopup", root);
        shop.NoCoinsPopup = Obj("NoCoins", root, false);
        shop.purchaseSuccessPopup = Obj("Success", root, false);
        var count = Add<Energy_Shop>("Count", root);
        count.Coins = Add<Text>("EnergyCount", root);
        root.SetActive(true);
        // 900 coins is less than the 1000 price asked below, so the first buy attempt must fail.
        SaveData.Instance.Coins = 900;
        EngineHost.Frame();
        Assert.Equal("3 / 5", count.Coins.text);

        shop.Energy_1000(1000);
        EngineHost.Click(BuyButton(shop.buyPopup));
        // With too few coins, the no-coins popup opens and energy stays at 3.
        Assert.True(shop.NoCoinsPopup.activeSelf);
        Assert.Equal(3, gm.Energy);

        SaveData.Instance.Coins = 2500;
        shop.Energy_1000(1000);
        // Two confirmed buys cost 2 × 1000 of the 2500 coins, leaving 500. They raise energy from
        // 3 to 5, and the count label then switches from "n / 5" to "MAX".
        EngineHost.Click(BuyButton(shop.buyPopup));
        EngineHost.Click(BuyButton(shop.buyPopup));
        EngineHost.Frame();
        Assert.Equal((500, 5), (SaveData.Instance.Coins, gm.Energy));
        Assert.Equal(5, SaveData.Instance.Energy);
        Assert.Equal("500", shop.Coins.text);
        Assert.Equal("MAX", count.Coins.text);
    }

    [Fact]
    public void BalancesShowWhatTheSaveHolds()
    {
        StartGame(level: 17);
        SaveData.Instance.Coins = 120;
        SaveData.Instance.Gems = 7;
        SaveData.Instance.key = 2;
        GameObject root = Root();
        var coins = Add<Coins_Shop>("CoinsShop", root);
        coins.Coins = Add<Text>("Coins", root);
        coins.Gems = Add<Text>("Gems", root);
        var gems = Add<Gems_Shop>("GemsShop", root);
        gems.Gems = Add<Text>("GemsOnly", root);
        var total = Add<CoinsUpdateNew>("Total", root);
        total.TotalCoins = Add<Text>("TotalCoins", root);
        var keys = Add<KeyUpdate>("Keys", root);
        keys.KeyData = Add<Text>("KeyData", root);
        root.SetActive(true);
        EngineHost.Frame();

        // Seven gems were seeded, but the save reads 12 after one frame of these shops, and every
        // label shows that updated number.
        Assert.Equal(12, SaveData.Instance.Gems);
        Assert.Equal(("120", "12", "12"), (coins.Coins.text, coins.Gems.text, gems.Gems.text));
        Assert.Equal("Coins : 120", total.TotalCoins.text);
        Assert.Equal("Key : 2 / 3", keys.KeyData.text);
    }

    [Fact]
    public void RemovingAdsIsGrantedOnlyForAPaidPurchase()
    {
        StartGame();
        var products = new[] { new BillingProduct { ProductIdentifier = "remove.ads" }, new BillingProduct { ProductIdentifier = "coins.pack" } };
        NPSettings.Billing.Products = products;
        GameObject root = Root();
        var store = Add<PurchaseController>("Purchases", root);
        store.PurchaseId = new[] { "remove.ads", "coins.pack" };
        root.SetActive(true);
        EngineHost.Frame();

        Assert.Same(store, PurchaseController.Instance);
        // The configured product array is passed on as the one and only billing request.
        Assert.Same(products, NPBinding.Billing.Requests.Single());
        store.BuyProduct(0);
        // Starting a purchase and asking for a restore leave both ad flags untouched. Only the
        // completed purchase below turns them on.
        store.RestoreProduct();
        Assert.False(ConsoliAds.Instance.hideAds || ConsoliAds.Instance.bannerHidden);

        NPBinding.Billing.CompletePurchaseForTest(products[0]);
        Assert.True(ConsoliAds.Instance.hideAds && ConsoliAds.Instance.bannerHidden);
    }

    [Fact]
    public void TheDailyReminderReplacesNotificationOne()
    {
        StartGame();
        // A stale repeating notification is put in slot 1 first so the test can see the reminder
        // overwrite it.
        LocalNotification.SendRepeatingNotification(1, 10, 10, "old", "old", new Color32());
        var reminder = Add<NotificationScript>("Reminder", Root());
        reminder.Notifications = new[] { "Your kitchen misses you", "Customers are waiting" };
        reminder.transform.parent.gameObject.SetActive(true);
        EngineHost.Frame();

        LocalNotification.Notification scheduled = LocalNotification.Scheduled[1];
        Assert.Contains(scheduled.Message, reminder.Notifications);
        // The replacement waits one hour (3600 s), repeats daily (86400 s) and is titled with the
        // application's product name.
        Assert.Equal((3600L, 86400L, Application.productName), (scheduled.Delay, scheduled.Repeat, scheduled.Title));
    }
}
