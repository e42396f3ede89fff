/*
 * Runs every store screen through one generic scenario using reflection, since each shop keeps its
 * items in its own List field and item type. Shop builds a screen with two items, priced 10 and
 * 1000 coins, whose buy buttons open a shared popup. The tests then check four things: seeding of
 * the save, refusals when coins or gems are short, a successful purchase, and what happens after
 * reloading a save that holds fewer items. The unlock-all cases check that the bundle price is
 * reduced by what is already owned, but never below zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// Twelve shop types, passed by name, each run through the same purchase test.
    /// </summary>
    public static IEnumerable<object[]> Shops() => new[]
    {
        typeof(Store_Manager), typeof(Plates_Manager), typeof(Juice_Manager), typeof(Upgrade), typeof(PizzaGrill), typeof(ToppingUpgrade),
        typeof(CoffeeDispenser), typeof(CoffeeUpgrade), typeof(DonutFrayer), typeof(DonutPlate), typeof(CupCake), typeof(ShakeGlass)
    }.Select(t => new object[] { t.Name });

    /// <summary>
    /// Single throws unless the shop has exactly one public List field, the field every test relies
    /// on.
    /// </summary>
    static FieldInfo ListField(Type shop) => shop.GetFields().Single(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>));

    /// <summary>The gear entries a buy button belongs to: the grills of a grill stove, or the list's own entries.</summary>
    static object[] Entries(IList list) => list.OfType<GrillStove>().Any()
        ? list.OfType<GrillStove>().SelectMany(s => s.grillTypes).SelectMany(t => t.grills).ToArray<object>()
        : list.Cast<object>().ToArray();

    /// <summary>A shop screen as its scene holds it, with two locked items priced 10 and 1000 coins (and a gem each).</summary>
    Component Shop(string shopName, out Button[] buy)
    {
        // The shop type is looked up by its bare name in the assembly that holds GameManager.
        Type type = typeof(GameManager).Assembly.GetType(shopName);
        GameObject root = Root();
        Component shop = Obj(shopName, root).AddComponent(type);
        // Popups start inactive, so an active popup after a click shows the shop opened it.
        foreach (string popup in new[] { "NoCoinsPopup", "NoGemsPopup", "NoGemsCoinsPopup", "purchaseSuccessPopup" }) Set(shop, popup, Obj(popup, root, false));
        Set(shop, "buyPopup", Popup("BuyPopup", root));
        foreach (string tab in new[] { "Tab", "Tab_2", "Tab_3" }) Set(shop, tab, Img(tab, root).gameObject);
        foreach (string art in new[] { "ImageData", "ImageData_2", "ImageData_3" }) Set(shop, art, new Sprite(art));
        Button[] buttons = { Btn("Buy0", root), Btn("Buy1", root) };
        Button unlockAll = Btn("UnlockAll", root);
        FieldInfo listField = ListField(type);
        Type itemType = listField.FieldType.GetGenericArguments()[0];
        var list = (IList)Activator.CreateInstance(listField.FieldType);
        // Grill stores nest their grills inside stoves and grill types. The other stores hold
        // their items directly in the list.
        if (itemType == typeof(GrillStove))
        {
            Grill[] grills = buttons.Select((b, i) => new Grill { Name = "Grill" + i, Coin_Price = i == 0 ? 10 : 1000, buyBtn = b }).ToArray();
            list.Add(new GrillStove { grillTypes = new[] { new GrillType { grills = grills } }, unlocks_Grills = unlockAll });
        }
        else
            for (int i = 0; i < 2; i++)
            {
                object item = Activator.CreateInstance(itemType);
                Set(item, "Name", "Item" + i);
                Set(item, "Coin_Price", i == 0 ? 10 : 1000);
                Set(item, "Gems_Price", 1);
                Set(item, "buyBtn", buttons[i]);
                // Both unlock-all names are set on every item, whatever its type.
                Set(item, "unlocks_Plates", unlockAll);
                Set(item, "unlocks_Juicer", unlockAll);
                list.Add(item);
            }
        // The list is assigned before the root is activated, so the shop's start-up sees both
        // items.
        listField.SetValue(shop, list);
        root.SetActive(true);
        buy = buttons;
        return shop;
    }

    static bool Unlocked(object entry) => (bool)entry.GetType().GetField("Unlocked").GetValue(entry);

    /// <summary>
    /// The null-conditional gives null for a shop that has no field with this name.
    /// </summary>
    static GameObject Field(Component shop, string name) => (GameObject)shop.GetType().GetField(name)?.GetValue(shop);

    /// <summary>
    /// Finds the SaveData field whose type is a List of the shop's item type.
    /// </summary>
    static IList SavedList(Type itemType) => (IList)typeof(SaveData).GetFields()
        .Single(f => f.FieldType == typeof(List<>).MakeGenericType(itemType)).GetValue(SaveData.Instance);

    [Theory]
    [MemberData(nameof(Shops))]
    public void AShopSeedsTheSaveSellsWhatIsPaidForAndKeepsIt(string shopName)
    {
        StartGame();
        SaveData.Instance.Coins = 50;
        SaveData.Instance.Gems = 5;
        Component shop = Shop(shopName, out Button[] buy);
        var list = (IList)ListField(shop.GetType()).GetValue(shop);
        Type itemType = list[0].GetType();
        bool gems = itemType.GetField("Gems_Price") != null;
        GameObject popup = Field(shop, "buyPopup");
        // With no earlier save, the shop's own list becomes the saved list, and it is written to
        // SaveData.json.
        Assert.Same(list, SavedList(itemType));
        Assert.True(File.Exists(Path.Combine(Folder, "SaveData.json")));

        // 1000 coins against a balance of 50 opens the no-coins popup instead of buying.
        EngineHost.Click(buy[1]);
        Assert.True(popup.activeSelf);
        EngineHost.Click(BuyButton(popup));
        Assert.True(Field(shop, "NoCoinsPopup").activeSelf);
        // The 10-coin item succeeds: coins go from 50 to 40, gems from 5 to 4 where items have a
        // gem price, and its buy button hides.
        EngineHost.Click(buy[0]);
        EngineHost.Click(BuyButton(popup));

        Assert.Equal(new[] { true, false }, Entries(list).Select(Unlocked));
        Assert.True(Field(shop, "purchaseSuccessPopup").activeSelf);
        Assert.False(buy[0].gameObject.activeSelf);
        Assert.Equal((40, gems ? 4 : 5), (SaveData.Instance.Coins, SaveData.Instance.Gems));
        if (gems)
        {
            // Plenty of coins but no gems is refused with the gems popup, and the coins are left
            // untouched.
            SaveData.Instance.Coins = 5000;
            SaveData.Instance.Gems = 0;
            EngineHost.Click(buy[1]);
            EngineHost.Click(BuyButton(popup));
            Assert.True(Field(shop, "NoGemsPopup").activeSelf);
            Assert.Equal(5000, SaveData.Instance.Coins);
        }
        // Only some shops have ImageDataNew. When present, it puts the first tab art on the Tab
        // image.
        MethodInfo tabs = shop.GetType().GetMethod("ImageDataNew");
        if (tabs != null)
        {
            tabs.Invoke(shop, null);
            Assert.Equal("ImageData", Field(shop, "Tab").GetComponent<Image>().sprite.name);
        }

        // A save made before the second item was added to the scene.
        IList saved = SavedList(itemType);
        // The saved list is cut to its first entry, the one already bought, then saved and
        // reloaded.
        if (saved[0] is GrillStove stove) stove.grillTypes[0].grills = stove.grillTypes[0].grills.Take(1).ToArray();
        else saved.RemoveAt(1);
        GSF_SaveLoad.SaveProgress();
        EngineHost.Reset();
        // The reloaded game reads the save from the same folder the first run wrote to.
        Environment.SetEnvironmentVariable(Application.DataPathVariable, Folder);
        StartGame();
        shop = Shop(shopName, out buy);
        // The owned first item stays hidden, while the second item, missing from the save, is
        // added back as buyable.
        Assert.False(buy[0].gameObject.activeSelf);
        Assert.True(buy[1].gameObject.activeSelf);
        EngineHost.Click(buy[1]);
        Assert.True(Field(shop, "buyPopup").activeSelf);
    }

    /// <summary>
    /// A bundle of 1010 less the 10 already spent charges 1000. A bundle of 5 less 10 charges 0,
    /// not a negative amount.
    /// </summary>
    [Theory]
    [InlineData("Store_Manager", "UnlockAllGrills", 1010, 1000)]
    [InlineData("Plates_Manager", "UnlockAllPlates", 1010, 1000)]
    [InlineData("Juice_Manager", "UnlockAllJuicer", 1010, 1000)]
    [InlineData("Store_Manager", "UnlockAllGrills", 5, 0)]
    [InlineData("Plates_Manager", "UnlockAllPlates", 5, 0)]
    [InlineData("Juice_Manager", "UnlockAllJuicer", 5, 0)]
    public void UnlockingAllChargesTheBundleLessWhatIsOwned(string shopName, string unlockAll, int bundle, int charge)
    {
        StartGame();
        SaveData.Instance.Coins = 1500;
        Component shop = Shop(shopName, out Button[] buy);
        GameObject popup = Field(shop, "buyPopup");
        EngineHost.Click(buy[0]);
        EngineHost.Click(BuyButton(popup));
        Assert.Equal(1490, SaveData.Instance.Coins);

        // Unlock-all takes the bundle price, and the shared popup's buy button confirms it.
        shop.GetType().GetMethod(unlockAll).Invoke(shop, new object[] { bundle });
        EngineHost.Click(BuyButton(popup));

        Assert.Equal(1490 - charge, SaveData.Instance.Coins);
        var list = (IList)ListField(shop.GetType()).GetValue(shop);
        Assert.All(Entries(SavedList(list[0].GetType())), e => Assert.True(Unlocked(e)));
        Assert.False(buy[1].gameObject.activeSelf);
        // Reloading the save keeps the charged balance, which shows the purchase was saved.
        GSF_SaveLoad.LoadProgress();
        Assert.Equal(1490 - charge, SaveData.Instance.Coins);
    }
}
