/*
 * Builds burger-kitchen level scenes from plain objects and drives them through grilling, plating,
 * toppings, juicing, customers, payment and the end-of-level rules. Kitchen seeds the save, builds
 * the payer, the sausage DemoButton, an inactive Level object holding a LevelManager, and its
 * Script subtree with CustomerData and a customer_handling sender. Show comes last: it wraps root
 * and level in a level controller and activates everything for one frame, so each test must finish
 * its wiring between Kitchen and Show. GrillItem, Sandwiches, Burgers and Customer build the
 * pieces a single test needs, and Check forces the day's counters before running levelCheck.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BurgerKitchenTests : GameTest
{
    /// <summary>
    /// These fields are shared between Kitchen, Show and the test body. xUnit creates a new
    /// instance for each test, so they never carry over from one test to the next.
    /// </summary>
    GameManager gm;
    GameObject root, kitchen, level, script, customers;
    GSF_GameController controller;
    LevelManager manager;
    DemoButton grill;
    CustomerData data;
    Coins_Managment pay;
    /// <summary>
    /// Each slot of raw, cooked and burnt refers to the same food: 0 sausage, 1 kabab, 2 chicken.
    /// Tests compare sprites by reference against these arrays.
    /// </summary>
    readonly Sprite[] raw = { new Sprite("raw sausage"), new Sprite("raw kabab"), new Sprite("raw chicken") };
    readonly Sprite[] cooked = { new Sprite("sausage"), new Sprite("kabab"), new Sprite("chicken") };
    readonly Sprite[] burnt = { new Sprite("burnt sausage"), new Sprite("burnt kabab"), new Sprite("burnt chicken") };

    /// <summary>The burger kitchen's level scene: its manager, grill buttons, customer sender and payer.</summary>
    void Kitchen(int levelNumber, int totalCustomers = 5)
    {
        gm = StartGame(levelNumber);
        // Every grill starts locked. Tests that need unlocked grills seed them again before
        // calling Show.
        SeedGrills(new bool[3], new bool[3], new bool[3]);
        root = Root();
        MakeSounds(root);
        pay = Add<Coins_Managment>("Coins", root);
        pay.coins = Add<Text>("CoinsText", root);
        // These are the prices the payment assertions add up: tip 3, sandwich 10, fries 4 and so
        // on.
        pay.tip = 3;
        pay.SandwichCoins = 10;
        pay.burgerCoins = 12;
        pay.friesCoins = 4;
        pay.cokeCoins = 5;
        pay.chickenCoins = 8;
        kitchen = Obj("Kitchen", root);
        grill = Add<DemoButton>("SausageButton", kitchen);
        // The empty stove and lock arrays give a DemoButton nothing to switch on unless a test
        // assigns real objects.
        grill.stove1 = new GameObject[0];
        grill.SausagelockSprite = new GameObject[0];
        grill.raw_food = raw;
        grill.cooked_food = cooked;
        grill.burnt_food = burnt;
        grill.wastageDeduction = 5;
        // Level is created inactive, so its LevelManager does not start until Show activates the
        // tree.
        level = Obj("Level" + levelNumber, root, false);
        manager = level.AddComponent<LevelManager>();
        manager.TotalCustomers = totalCustomers;
        manager.Ingrediants = new GameObject[0];
        manager.KabablockSprite = Objs("KababLock", 3, level);
        manager.ChickenlockSprite = Objs("ChickenLock", 3, level);
        manager.AddCustomerBtn = Obj("AddCustomer", level, false);
        script = Obj("Script", level, false);
        manager.Script = script;
        data = Add<CustomerData>("CustomerData", script);
        // Two counter spots, at x = 100 and x = 200, are where arriving customers are placed.
        data.CustomerOrderPositions = new[] { Obj("Counter0", script).transform, Obj("Counter1", script).transform };
        data.CustomerOrderPositions[0].position = new Vector3(100, 0, 0);
        data.CustomerOrderPositions[1].position = new Vector3(200, 0, 0);
        data.Customer_OrderType1 = new List<GameObject>();
        data.Customer_OrderType2 = new List<GameObject>();
        data.Customer_OrderType3 = new List<GameObject>();
        customers = Obj("Customers", script);
        // An orderCount of 1 means single-item customers by default. Tests with multi-item orders
        // raise it.
        customers.AddComponent<customer_handling>().orderCount = 1;
    }

    /// <summary>Loads the scene; its controller then shows the level, whose manager starts last.</summary>
    void Show()
    {
        controller = LevelController(root, level);
        root.SetActive(true);
        EngineHost.Frame();
    }

    static void SeedGrills(bool[] kabab, bool[] sausage, bool[] chicken)
    {
        // Each grill type gets one Grill per flag, so the array length sets how many grills the
        // type has. An array of four sausage flags gives four sausage grills.
        GrillType Type(string name, bool[] unlocked) =>
            new GrillType { Name = name, grills = unlocked.Select(u => new Grill { Name = name, Unlocked = u }).ToArray() };
        SaveData.Instance.grillStoves = new List<GrillStove>
        {
            new GrillStove { Name = "Stove", grillTypes = new[] { Type("Kabab", kabab), Type("Sausage", sausage), Type("Chicken", chicken) } }
        };
    }

    static void SeedPlates()
    {
        // i % 3 < 2 unlocks plates 0, 1, 3 and 4 and leaves plates 2 and 5 locked.
        SaveData.Instance.plates = Enumerable.Range(0, 6).Select(i => new Plates { Name = "Plate" + i, Unlocked = i % 3 < 2 }).ToList();
    }

    /// <summary>A customer at its start spot whose order is the icons given (0 chicken, 1 fries, 2 coke, 3-5 sandwiches, 6-19 burgers).</summary>
    customer_manage Customer(string name, float x, int type, params int[] icons)
    {
        // The customer is placed at x under the shared Customers object. The CustomerOrderType and
        // both order arrays are then set here, and each order flag starts false.
        var c = Customer<customer_manage>(customers, name, x, 1, 20, icons);
        c.CustomerOrderType = type;
        c.sandwich_order = new bool[3];
        c.burger_order = new bool[15];
        return c;
    }

    /// <summary>A grill slot: the food's image and button, its tray (child 0) and raw overlay (child 1).</summary>
    cooked_work GrillItem(string name, GameObject parent, string tag = "Untagged")
    {
        // The slot starts inactive and shows the raw sprite. Its button stays disabled until the
        // food is cooked.
        GameObject go = Obj(name, parent, false);
        go.tag = tag;
        go.AddComponent<Image>().sprite = raw[0];
        go.AddComponent<Button>().enabled = false;
        go.AddComponent<DragWork>();
        Obj("Tray", go, false);
        Obj("Raw", go);
        var item = go.AddComponent<cooked_work>();
        // The timer image sits beside the slot, not under it, and starts empty.
        item.timer = Img("Timer", parent);
        item.timer.fillAmount = 0;
        return item;
    }

    sandwich_making Sandwiches(GameObject parent)
    {
        var making = Add<sandwich_making>("SandwichMaking", parent);
        // Each plate gets a platting_food so the plate_occupied flags can be read and set by
        // tests.
        making.plates = Objs("SandwichPlate", 3, parent);
        foreach (GameObject p in making.plates) p.AddComponent<platting_food>();
        making.platesSprite = Objs("SandwichLock", 3, parent);
        making.sandwiches = new[] { "s1", "s3", "s5" }.Select(n =>
        {
            GameObject s = Obj(n, parent, false);
            // Every sandwich starts with tag "Sandwich0". Sauces change the tag, and the tests
            // read it to tell which variant was made.
            s.tag = "Sandwich0";
            s.AddComponent<Image>();
            s.AddComponent<DragWork>();
            var platting = s.AddComponent<sandwich_platting>();
            platting.ketchupLayer = Obj("Ketchup", s, false);
            platting.MayoLayer = Obj("Mayo", s, false);
            platting.emptybun = new Sprite("bun");
            return s;
        }).ToArray();
        return making;
    }

    burger_making Burgers(GameObject parent)
    {
        var making = Add<burger_making>("BurgerMaking", parent);
        making.plates = Objs("BurgerPlate", 3, parent);
        foreach (GameObject p in making.plates) p.AddComponent<platting_food>();
        making.platesSprite = Objs("BurgerLock", 3, parent);
        making.burgers = new[] { "b1", "b2", "b3" }.Select(n =>
        {
            GameObject b = Obj(n, parent, false);
            // Every burger starts with tag "Burger0". Each topping moves it to another numbered
            // tag.
            b.tag = "Burger0";
            b.AddComponent<Image>();
            b.AddComponent<DragWork>();
            var platting = b.AddComponent<burger_platting>();
            platting.SaladLayer = Obj("Salad", b, false);
            platting.tomatoLayer = Obj("Tomato", b, false);
            platting.onionLayer = Obj("Onion", b, false);
            platting.cheeseLayer = Obj("Cheese", b, false);
            platting.emptyburger = new Sprite("bun");
            return b;
        }).ToArray();
        return making;
    }

    [Fact]
    public void LevelSetupTurnsOnWhatTheSaveHolds()
    {
        Kitchen(5);
        GameObject juicer = Obj("Juicer", kitchen);
        juicer.tag = "juicer";
        juicer.AddComponent<Image>();
        var juicing = juicer.AddComponent<juicer_work>();
        juicing.glasses = new[] { Obj("Glass", kitchen) };
        GameObject counter = Obj("Grill", kitchen);
        counter.tag = "kitchen";
        counter.AddComponent<Image>();
        // CustomerAdded is set true so the assertion at the end can show that setup clears it.
        gm.CustomerAdded = true;
        // Only Ketchap, Salad and Tomatos are unlocked upgrades. Everything else stays locked.
        SaveData.Instance.Grade = new[] { "Glass", "Ketchap", "White Sauce", "Salad", "Tomatos", "Onion", "Cheese" }
            .Select((n, i) => new UpGrades { Name = n, Unlocked = n == "Ketchap" || n == "Salad" || n == "Tomatos" }).ToList();
        var fast = new Sprite("fast juicer");
        // The first juicer has no image. The second carries the sprite and the 0.02 efficiency
        // time that setup must copy to the juicer.
        SaveData.Instance.juice = new List<Juicer> { new Juicer { Unlocked = true }, new Juicer { Unlocked = true, JuicerImage = fast, efficiencyTime = 0.02f } };
        var stoveArt = new Sprite("steel grill");
        SaveData.Instance.Stoved = new List<Stove> { new Stove { Unlocked = true, GrillImage = stoveArt }, new Stove { GrillImage = new Sprite("gold grill") } };
        // This yields one unlocked kabab grill, three unlocked sausage grills (the fourth flag
        // included) and one unlocked chicken grill.
        SeedGrills(new[] { true, false, false }, new[] { true, true, false, true }, new[] { true, false, false });
        grill.SausagelockSprite = Objs("SausageLock", 4, kitchen);
        manager.Ingrediants = Objs("Ingredient", 6, kitchen, active: false);
        manager.TotalCustomers = 8;
        manager.CustomerType1 = 4;
        manager.CustomerType2 = 2;
        manager.CustomerType3 = 2;
        Show();
        // The expected pattern of ingredients that are turned on comes from the three unlocked
        // upgrades.
        Assert.Equal(new[] { true, false, true, true, false, false }, manager.Ingrediants.Select(i => i.activeSelf));
        Assert.Equal(new[] { true, true, false }, manager.sandwich_order);
        Assert.True(manager.burger_order[14] && manager.burger_order[1] && manager.burger_order[4]);
        Assert.False(manager.burger_order[2] || manager.burger_order[3] || manager.burger_order[5] || manager.burger_order[13]);
        Assert.Same(fast, juicer.GetComponent<Image>().sprite);
        Assert.Equal(0.02f, juicing.JuiceTimer);
        Assert.Same(stoveArt, counter.GetComponent<Image>().sprite);
        // Setup stamps the current level number, 5, into the save's first kabab grill.
        Assert.Equal(5, SaveData.Instance.grillStoves[0].grillTypes[0].grills[0].Level_Index);
        // The grill counts equal the unlocked flags seeded above: 3 sausage, 1 kabab and 1
        // chicken.
        Assert.Equal((3, 1, 1), (grill.SausageGrillvalue, grill.KababGrillvalue, grill.ChickenGrillvalue));
        Assert.False(grill.SausagelockSprite[3].activeSelf);
        Assert.False(manager.KabablockSprite[0].activeSelf);
        Assert.True(manager.KabablockSprite[1].activeSelf);
        // At level 5, the eight customers with types 4/2/2 are replaced by 3 customers, all of
        // type 1.
        Assert.Equal((3, 3, 0, 0), (manager.TotalCustomers, manager.CustomerType1, manager.CustomerType2, manager.CustomerType3));
        Assert.False(gm.CustomerAdded);
    }

    [Fact]
    public void CustomersTheLevelCanServeComeToTheCounterAndLeaveWhenPatienceRunsOut()
    {
        Kitchen(2);
        manager.CustomerType1 = 2;
        manager.CustomerType3 = 2;
        manager.burger_order[1] = true;
        // A third counter spot is added, so a free place is not the reason any customer stays
        // away.
        data.CustomerOrderPositions = data.CustomerOrderPositions.Append(Obj("Counter2", script).transform).ToArray();
        customer_manage friesFan = Customer("FriesFan", -100, 1, 1);
        customer_manage chickenFan = Customer("ChickenFan", -300, 1, 0);
        // The chicken customer is listed first. Level 2 has not unlocked chicken, so the fries
        // customer must be picked instead.
        data.Customer_OrderType1.AddRange(new[] { chickenFan.gameObject, friesFan.gameObject });
        // Three-item customers whose order only two kinds of the menu can serve.
        customer_manage cokeAndSandwich = Customer("CokeAndSandwich", -500, 3, 2, 3);
        customer_manage cokeAndBurger = Customer("CokeAndBurger", -700, 3, 2, 7);
        data.Customer_OrderType3.AddRange(new[] { cokeAndSandwich.gameObject, cokeAndBurger.gameObject });
        Show();
        EngineHost.Run(8);

        Assert.Equal(new Vector3(100, 0, 0), friesFan.transform.position);
        Assert.True(friesFan.mood && friesFan.CustomerOccupied);
        Assert.True(data.PositionOccupied[0]);
        Assert.False(chickenFan.CustomerOccupied);
        // An unserved customer ends at its start x, down at y = -200, the same spot a leaving
        // customer ends at in the drag test.
        Assert.Equal(new Vector3(-300, -200, 0), chickenFan.transform.position);
        Assert.False(cokeAndSandwich.CustomerOccupied || cokeAndBurger.CustomerOccupied);

        // A mood bar 45 % full maps to mood key 3 and the sprite named "mood3" on the customer's
        // first child.
        friesFan.moodtimer.fillAmount = 0.45f;
        EngineHost.Frame();
        Assert.Equal(3, friesFan.MoodKey);
        Assert.Equal("mood3", friesFan.transform.GetChild(0).GetComponent<Image>().sprite.name);
        // A bar just above 10 % runs out within three seconds. The customer then walks out, the
        // leave count rises, and level 2 shows the failed panel.
        friesFan.moodtimer.fillAmount = 0.1005f;
        EngineHost.Run(3);

        Assert.Equal(1, gm.Customer_Backcount);
        Assert.False(friesFan.mood);
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void GrillCooksPlatesAndBurns()
    {
        Kitchen(6);
        // Grills are seeded again so the sausage type has two unlocked grills and kabab has one.
        SeedGrills(new[] { true, false, false }, new[] { true, true, false }, new[] { true, false, false });
        SeedPlates();
        cooked_work[] sausages = Enumerable.Range(0, 3).Select(i => GrillItem("Sausage" + i, kitchen)).ToArray();
        grill.stove1 = sausages.Select(i => i.gameObject).ToArray();
        grill.SausagelockSprite = Objs("SausageLock", 3, kitchen);
        var kababButton = Add<DemoButton>("KababButton", kitchen);
        cooked_work[] kababs = Enumerable.Range(0, 3).Select(i => GrillItem("Kabab" + i, kitchen)).ToArray();
        kababButton.stove1 = kababs.Select(i => i.gameObject).ToArray();
        kababButton.SausagelockSprite = grill.SausagelockSprite;
        sandwich_making sandwiches = Sandwiches(kitchen);
        Button sausageButton = Btn("SausageBtn", kitchen, grill.sausageAppearence);
        Button kababBtn = Btn("KababBtn", kitchen, kababButton.kababAppearence);
        // Clicking a cooked sausage's own button is what moves it onto a sandwich.
        foreach (cooked_work s in sausages) s.GetComponent<Button>().onClick.AddListener(s.cooked);
        Show();
        SaveData.Instance.Coins = 100;

        // Three presses on two unlocked sausage grills light only two slots, and two presses on
        // one kabab grill light one. count_stove1 then reads 2.
        for (int i = 0; i < 3; i++) EngineHost.Click(sausageButton);
        EngineHost.Click(kababBtn);
        EngineHost.Click(kababBtn);
        // Two sandwiches are laid out so a cooked sausage has somewhere to go.
        sandwiches.Sandwich_Appearance(0);
        sandwiches.Sandwich_Appearance(0);

        Assert.Equal(new[] { true, true, false }, sausages.Select(s => s.gameObject.activeSelf));
        Assert.Equal(new[] { true, false, false }, kababs.Select(s => s.gameObject.activeSelf));
        Assert.Equal(2, gm.count_stove1);

        // Six seconds cooks the first sausage, which swaps in the cooked sprite and enables its
        // button.
        EngineHost.Run(6);
        Assert.Same(cooked[0], sausages[0].GetComponent<Image>().sprite);
        Assert.True(sausages[0].GetComponent<Button>().enabled);
        // The second click on a slot that is already cleared must not plate another sausage, so
        // only the first sandwich gets one.
        EngineHost.Click(sausages[0].GetComponent<Button>());
        EngineHost.Click(sausages[0].GetComponent<Button>());
        EngineHost.Run(1);

        Assert.True(sandwiches.sandwiches[0].GetComponent<sandwich_platting>().sausage_Plated);
        Assert.False(sandwiches.sandwiches[1].GetComponent<sandwich_platting>().sausage_Plated);
        Assert.False(sausages[0].gameObject.activeSelf);
        Assert.False(sausages[0].sausageTray);

        // Seven more seconds burn the items left on the grill. The second sausage's slot is hidden
        // with its raw overlay shown again, ready for the next raw item.
        EngineHost.Run(7);
        Assert.False(sausages[1].gameObject.activeSelf);
        Assert.True(sausages[1].transform.GetChild(1).gameObject.activeSelf);
        Assert.False(kababs[0].gameObject.activeSelf);
        // The two burnt items cost 9 coins in all (5 + 4), and both stove counters go back to
        // zero.
        Assert.Equal(100 - 5 - 4, SaveData.Instance.Coins);
        Assert.Equal(2, gm.WasteFood_Count);
        Assert.Equal(0, gm.count_stove1 + gm.count_stove2);
    }

    [Fact]
    public void SandwichesAndBurgersTakeTheirTagsFromSaucesAndToppings()
    {
        Kitchen(1);
        SeedPlates();
        sandwich_making sandwiches = Sandwiches(kitchen);
        burger_making burgers = Burgers(kitchen);
        var toppings = Add<Ingrediants_Upgrade>("Toppings", kitchen);
        toppings.sandwiches = sandwiches.sandwiches;
        toppings.plates = sandwiches.plates;
        toppings.burger = burgers.burgers;
        toppings.Burgerplates = burgers.plates;
        toppings.SaladAndTomatoBurger = new Sprite("salad tomato");
        cooked_work kabab = GrillItem("Kabab0", kitchen);
        cooked_work sausage = GrillItem("Sausage0", kitchen);
        sandwiches.t1 = Obj("T1", kitchen, false);
        sandwiches.t2 = Obj("T2", kitchen, false);
        sandwiches.sausage = Obj("SausageBtn", kitchen);
        sandwiches.sausage.AddComponent<Button>();
        sausage.t3 = Obj("T3", kitchen);
        sausage.t4 = Obj("T4", kitchen, false);
        Show();
        kabab.gameObject.SetActive(true);
        sausage.gameObject.SetActive(true);
        EngineHost.Frame();

        // Two sandwiches are laid out and a sausage and a kabab are cooked, so ketchup and mayo
        // each have a sandwich to land on.
        sandwiches.Sandwich_Appearance(0);
        sandwiches.Sandwich_Appearance(0);
        burgers.burger_Appearance();
        sausage.cooked();
        kabab.cooked_kababs();
        EngineHost.Run(1);
        toppings.ketchup_Appearance();
        toppings.Mayo_Appearance();
        toppings.Tomato_Appearance();
        toppings.salad_Appearance();

        // Ketchup retags the first sandwich "Sandwich1". Mayo marks the second plate as occupied
        // but leaves that sandwich's tag at "Sandwich0".
        Assert.Equal(new[] { "Sandwich1", "Sandwich0" }, sandwiches.sandwiches.Take(2).Select(s => s.tag));
        Assert.True(sandwiches.plates[1].GetComponent<platting_food>().plate_occupied);
        GameObject burger = burgers.burgers[0];
        // Tomato followed by salad gives tag Burger4, sets BurgerTagNumber to 4 and shows the
        // combined salad-and-tomato sprite.
        Assert.Equal("Burger4", burger.tag);
        Assert.Equal(4, gm.BurgerTagNumber);
        Assert.Same(toppings.SaladAndTomatoBurger, burger.GetComponent<Image>().sprite);

        toppings.Onion_Appearance();
        // Onion then moves the burger to tag 11, and cheese moves it to 13 and shows its layer.
        Assert.Equal("Burger11", burger.tag);
        toppings.Cheese_Appearance();
        Assert.Equal("Burger13", burger.tag);
        Assert.True(burger.GetComponent<burger_platting>().cheeseLayer.activeSelf);

        // reset returns the tag to Burger0 and clears both the salad layer and its flag.
        burger.GetComponent<burger_platting>().reset(burger);
        Assert.Equal("Burger0", burger.tag);
        Assert.False(burger.GetComponent<burger_platting>().SaladLayer.activeSelf);
        Assert.False(burger.GetComponent<burger_platting>().salad_added);
    }

    [Fact]
    public void TheJuicerFillsGlassesAndSendsThemToTheTray()
    {
        Kitchen(2);
        SaveData.Instance.Grade = new List<UpGrades> { new UpGrades { Name = "Glass", Unlocked = true } };
        GameObject juicer = Obj("Juicer", kitchen);
        juicer.tag = "juicer";
        // The juicer's collider starts disabled so the test can see that the juicing cycle turns
        // it back on.
        Box(juicer, 50, 50).enabled = false;
        var juicing = juicer.AddComponent<juicer_work>();
        juicing.JuiceTimer = 0.05f;
        juicing.positionstore = Obj("JuicerSpot", kitchen).transform;
        juicing.positionstore.localPosition = new Vector3(50, 50, 0);
        var filled = new Sprite("full glass");
        juicing.glasses = Enumerable.Range(0, 2).Select(i =>
        {
            // Only the first glass starts active. Setup must activate the second one.
            GameObject glass = Obj("Glass" + i, kitchen, i == 0);
            Box(glass, -100 - 100 * i, 50);
            glass.AddComponent<Image>();
            glass.AddComponent<DragWork>();
            var making = glass.AddComponent<juice_making>();
            making.timer = Img("GlassTimer" + i, kitchen);
            making.timer.fillAmount = 0;
            making.particle = Obj("Pour" + i, kitchen, false);
            making.fill_glass = filled;
            making.glass_position = Obj("Tray" + i, kitchen);
            // The trays sit at x = 300 and x = 400, y = 50, and are where filled glasses should
            // end up.
            making.glass_position.transform.position = new Vector3(300 + 100 * i, 50, 0);
            return glass;
        }).ToArray();
        Show();

        Assert.True(juicing.glasses[1].activeSelf);
        // After 2.5 s the first glass is filled and waiting. After 0.6 s more it has reached its
        // tray and can be dragged.
        EngineHost.Run(2.5f);
        juice_making first = juicing.glasses[0].GetComponent<juice_making>();
        Assert.True(juicer.GetComponent<BoxCollider>().enabled);
        Assert.True(first.waiting);
        Assert.Same(filled, first.GetComponent<Image>().sprite);
        EngineHost.Run(0.6f);
        Assert.Equal(new Vector3(300, 50, 0), first.transform.position);
        Assert.True(first.GetComponent<DragWork>().enabled);

        // The second glass finishes its own cycle within three more seconds and lands on its tray
        // at x = 400.
        EngineHost.Run(3);
        Assert.Equal(new Vector3(400, 50, 0), juicing.glasses[1].transform.position);
    }

    [Fact]
    public void AnOrderedItemDraggedOntoTheCustomerIsTakenAndPaid()
    {
        Kitchen(2);
        SeedPlates();
        customers.GetComponent<customer_handling>().orderCount = 2;
        // Type 2 with icons 1 and 4 orders fries and a sandwich. Icon 4 is the second sandwich
        // slot, checked later as sandwich_order[1].
        customer_manage guest = Customer("Guest", -100, 2, 1, 4);
        GameObject wall = Obj("ResetWall", kitchen);
        wall.tag = "ResetWall";
        // The reset wall sits below the customer.
        Box(wall, -100, -500);
        sandwich_making sandwiches = Sandwiches(kitchen);
        cooked_work fries = GrillItem("Fries", kitchen, "fries");
        Box(fries.gameObject, 0, 300);
        GameObject coke = Obj("Coke", kitchen);
        coke.tag = "coke";
        coke.AddComponent<Image>();
        coke.AddComponent<DragWork>();
        Box(coke, 100, 300);
        Show();
        SaveData.Instance.Coins = 50;
        fries.gameObject.SetActive(true);
        GameObject sandwich = sandwiches.sandwiches[0];
        sandwich.SetActive(true);
        // The sandwich is prepared by hand: visible, tagged Sandwich1, and its plate marked
        // occupied, so no sauce step is needed.
        Box(sandwich, -200, 300);
        sandwich.tag = "Sandwich1";
        gm.SandwichTagNumber = 1;
        sandwiches.plates[0].GetComponent<platting_food>().plate_occupied = true;
        guest.MoveToCounter(data.CustomerOrderPositions[0], 0);
        EngineHost.Run(1.2f);
        // A 70 % mood bar sets the tip deduction that shows as the "- 1" in the coin sums below.
        guest.moodtimer.fillAmount = 0.7f;
        EngineHost.Frame();
        Vector2 counter = new Vector2(100, 0);

        // Coke was not ordered, so dropping it on the counter leaves it visible and pays nothing.
        EngineHost.Drag(coke, new Vector2(100, 150), counter);
        Assert.True(coke.GetComponent<Image>().enabled);
        Assert.Equal(50, SaveData.Instance.Coins);

        EngineHost.Drag(fries.gameObject, new Vector2(0, 150), counter);
        // Fries pay 4 plus the 3 tip less 1, taking 50 to 56. The fries icon fades to zero alpha,
        // and the fries return to their start at (0, 300).
        Assert.Equal(50 + 4 + 3 - 1, SaveData.Instance.Coins);
        Assert.False(guest.fries_order);
        Assert.Equal(0, guest.order[1].GetComponent<Image>().color.a);
        Assert.Equal(new Vector3(0, 300, 0), fries.transform.position);

        EngineHost.Drag(sandwich, new Vector2(-200, 150), counter);
        // The sandwich adds 10 + 3 - 1 = 12 on top of the earlier 6, frees its plate and completes
        // the customer's order.
        Assert.Equal(50 + 6 + 10 + 3 - 1, SaveData.Instance.Coins);
        Assert.False(guest.sandwich_order[1]);
        Assert.False(sandwiches.plates[0].GetComponent<platting_food>().plate_occupied);
        Assert.Equal(1, gm.Customer_count);

        // Once served, the customer leaves for (-100, -200), frees counter spot 0 and has its
        // order icons restored for reuse.
        EngineHost.Run(4);
        Assert.Equal(new Vector3(-100, -200, 0), guest.transform.position);
        Assert.False(guest.CustomerOccupied);
        Assert.False(data.PositionOccupied[0]);
        Assert.True(guest.order[1].GetComponent<Image>().color.a > 0);
    }

    /// <summary>Sets the day's counters and runs the level's rule.</summary>
    void Check(int served, int left, int wasted)
    {
        gm.Customer_count = served;
        gm.Customer_Backcount = left;
        gm.WasteFood_Count = wasted;
        manager.levelCheck();
    }

    [Theory]
    [InlineData(3, 5, 0, 1, false)]
    [InlineData(3, 4, 1, 0, true)]
    [InlineData(5, 5, 0, 1, true)]
    [InlineData(12, 5, 0, 0, false)]
    [InlineData(12, 4, 1, 0, true)]
    public void LevelRulesEndInAWinOrALoss(int levelNumber, int served, int left, int wasted, bool lost)
    {
        Kitchen(levelNumber);
        Show();

        // Each row forces served/left/wasted counts and expects a single panel. A win also sets
        // the save's fish value to the next level, and a loss sets it to 1.
        Check(served, left, wasted);

        Assert.Equal(lost, controller.LevelFailedPanel.activeSelf);
        Assert.Equal(!lost, controller.LevelCompletePanel.activeSelf);
        Assert.Equal(lost ? 1 : levelNumber + 1, SaveData.Instance.fish);
    }

    [Fact]
    public void FirstLevelsPayTheTargetOnAWin()
    {
        Kitchen(1, totalCustomers: 2);
        manager.TargetCoins = 40;
        Show();

        // One of two customers served is not yet a result. Two of two wins and adds the 40 target
        // to the 5 coins already held.
        Check(1, 0, 0);
        Assert.False(controller.LevelCompletePanel.activeSelf);
        Check(2, 0, 0);

        Assert.True(controller.LevelCompletePanel.activeSelf);
        Assert.Equal(5 + 40, SaveData.Instance.Coins);
    }

    [Fact]
    public void ACoinLevelCountsTheCoinsOfFailedTries()
    {
        // Level 19 is judged on coins earned. The 100 coins held when Show runs are the baseline.
        Kitchen(19, totalCustomers: 4);
        manager.TargetCoins = 50;
        SaveData.Instance.Coins = 100;
        Show();

        SaveData.Instance.Coins = 130;
        // Ending with 130 coins earns 30, which is short of the 50 target. The level fails, the
        // add-customer button appears, and PrevCoins keeps the 30.
        Check(3, 1, 0);
        Assert.True(controller.LevelFailedPanel.activeSelf);
        Assert.True(manager.AddCustomerBtn.activeSelf);
        Assert.Equal(30, gm.PrevCoins);

        SaveData.Instance.Coins = 125;
        // A second failed try earning 25 (125 - 100) is added to the kept 30, giving 55.
        Check(3, 1, 0);
        Assert.Equal(55, gm.PrevCoins);

        controller.LevelFailedPanel.SetActive(false);
        SaveData.Instance.Coins = 100;
        // A win with every customer served clears PrevCoins back to 0.
        Check(4, 0, 0);
        Assert.True(controller.LevelCompletePanel.activeSelf);
        Assert.Equal(0, gm.PrevCoins);
    }

    [Fact]
    public void TheLevelCompletePanelDoublesTheTargetAfterARewardedVideo()
    {
        Kitchen(1);
        manager.TargetCoins = 50;
        Show();
        var panel = Add<CoinsUpdatelevel>("Reward", controller.LevelCompletePanel);
        panel.SequenceID = 2;
        panel.LevelCoins = Add<Text>("LevelCoins", controller.LevelCompletePanel);
        panel.DoubleCoinsRewardedVideoButton = Btn("DoubleCoins", controller.LevelCompletePanel);
        panel.DoubleCoinsRewardedVideoButton.interactable = false;
        // TaskComplete opens the complete panel, and the reward panel shows the 50 target on the
        // next frame.
        gm.TaskComplete();
        EngineHost.Frame();
        Assert.Equal("50", panel.LevelCoins.text);

        EngineHost.Click(panel.DoubleCoinsRewardedVideoButton);
        // Doubling pays the 50 again (5 + 50) and shows 100. The button stays non-interactable
        // afterwards.
        Assert.Equal(5 + 50, SaveData.Instance.Coins);
        Assert.Equal("100", panel.LevelCoins.text);
        Assert.False(panel.DoubleCoinsRewardedVideoButton.interactable);

        // Time is switched back to normal so the rewarded video for sequence 2 becomes available.
        // Showing it does not pay the target a third time.
        Time.timeScale = 1;
        EngineHost.Run(2.1f);
        Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(2));
        ConsoliAds.Instance.ShowRewardedVideo(2);
        Assert.Equal(5 + 50, SaveData.Instance.Coins);
    }
}
