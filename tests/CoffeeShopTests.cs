/*
 * Builds coffee-shop level scenes and checks frying, baking, blending, coffee pouring, customer
 * arrival and payment, and the end-of-level rules. Shop seeds the save so that only the first
 * fryer, shake tray, donut plate and cake tray are unlocked. It then builds the payer, the donut
 * WorkButton with its locks and sprites, and an inactive level with LevelManager_Coffee,
 * CoffeeCustomerData and a Coffeecustomerhandling sender. Fryers, Oven, Shakes and Machine add the
 * stations a test needs, and Customer adds a customer. Everything must be wired before Show
 * activates the tree, because setup reads the save and the wiring on that first frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoffeeShopTests : GameTest
{
    GameManager gm;
    GameObject root, kitchen, level, script, customers;
    GSF_GameController controller;
    LevelManager_Coffee manager;
    CoffeeCustomerData data;
    Coins_ManagmentCoffe pay;
    WorkButton work;
    readonly Sprite rawDonut = new Sprite("dough"), cookedDonut = new Sprite("donut"), burntDonut = new Sprite("burnt donut");

    /// <summary>The coffee shop's level scene: the donut button's WorkButton, the level's manager, the customer sender and the payer.</summary>
    void Shop(int levelNumber, int totalCustomers = 5)
    {
        gm = StartGame(levelNumber);
        // Only index 0 of each list is unlocked. Tests that need more unlock extra slots
        // themselves before Show.
        SaveData.Instance.Donutfryer = Enumerable.Range(0, 3).Select(i => new DonutFryer { Unlocked = i == 0 }).ToList();
        SaveData.Instance.Shaketray = Enumerable.Range(0, 3).Select(i => new ShakeTray { Unlocked = i == 0 }).ToList();
        SaveData.Instance.donutplates = Enumerable.Range(0, 4).Select(i => new DonutPlates { Unlocked = i == 0 }).ToList();
        SaveData.Instance.Caketray = Enumerable.Range(0, 3).Select(i => new CakeTray { Unlocked = i == 0 }).ToList();
        root = Root();
        MakeSounds(root);
        MakeCoffeeSounds(root);
        pay = Add<Coins_ManagmentCoffe>("Coins", root);
        pay.coins = Add<Text>("CoinsText", root);
        // Payments in this file add up from tip 3 plus the prices 9, 6, 12 and 4 set here.
        pay.tip = 3;
        pay.burgerCoins = 9;
        pay.chickenCoins = 6;
        pay.cokeCoins = 12;
        pay.friesCoins = 4;
        kitchen = Obj("Kitchen", root);
        work = Add<WorkButton>("DonutButton", kitchen);
        work.stove1 = new GameObject[0];
        // The fryer locks and the shake locks are separate arrays. Setup switches each on or off
        // from its own save list.
        work.Donut_Lock = Objs("FryerLock", 3, kitchen);
        work.Locks_Data = Objs("ShakeLock", 3, kitchen);
        work.raw_food = new[] { rawDonut };
        work.cooked_food = new[] { cookedDonut };
        work.burnt_food = new[] { burntDonut };
        work.wastageDeduction = 6;
        work.t1 = Obj("T1", kitchen, false);
        work.t2 = Obj("T2", kitchen, false);
        // The level starts inactive so its manager runs only when Show activates the tree.
        level = Obj("Level" + levelNumber, root, false);
        manager = level.AddComponent<LevelManager_Coffee>();
        manager.TotalCustomers = totalCustomers;
        script = Obj("Script", level, false);
        manager.Script = script;
        data = Add<CoffeeCustomerData>("CustomerData", script);
        data.CustomerOrderPositions = new[] { Obj("Counter0", script).transform };
        data.CustomerOrderPositions[0].position = new Vector3(100, 0, 0);
        data.Customer_OrderType1 = new List<GameObject>();
        data.Customer_OrderType2 = new List<GameObject>();
        data.Customer_OrderType3 = new List<GameObject>();
        customers = Obj("Customers", script);
        // Single-item customers by default. Tests with larger orders raise orderCount.
        customers.AddComponent<Coffeecustomerhandling>().orderCount = 1;
    }

    void Show()
    {
        controller = LevelController(root, level);
        root.SetActive(true);
        EngineHost.Frame();
    }

    /// <summary>A customer at its start spot whose order is the icons given (0 shake, 1 coffee, 2-4 donuts, 5-7 cakes).</summary>
    CoffeeCustomerManage Customer(string name, float x, int type, params int[] icons)
    {
        // Like the burger helper, but over the coffee menu's eight icons. Both order arrays start
        // all false.
        var c = Customer<CoffeeCustomerManage>(customers, name, x, 3, 8, icons);
        c.CustomerOrderType = type;
        c.Donut_order = new bool[3];
        c.Cake_order = new bool[3];
        return c;
    }

    /// <summary>
    /// Builds a tagged, draggable image with a box at (x, 300), and leaves it active or inactive as
    /// asked. It serves for donuts, cakes, shakes and cups.
    /// </summary>
    static GameObject Item(string name, GameObject parent, string tag, float x, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.tag = tag;
        go.AddComponent<Image>();
        go.AddComponent<DragWork>();
        Box(go, x, 300);
        return go;
    }

    /// <summary>The donut fryers, their plates and the plated donuts (D1..D4).</summary>
    Donut_making[] Fryers()
    {
        // Plates 0–3 sit at x = -400…-100. Each plated donut D1..D4 sits over its plate, starts
        // inactive and is tagged Donut0.
        GameObject[] plates = Objs("DonutPlate", 4, kitchen);
        for (int i = 0; i < 4; i++)
        {
            plates[i].AddComponent<platting_food>();
            plates[i].transform.position = new Vector3(-400 + 100 * i, 300, 0);
        }
        GameObject[] plated = Enumerable.Range(1, 4).Select(i =>
        {
            GameObject d = Item("D" + i, kitchen, "Donut0", -400 + 100 * (i - 1), active: false);
            d.AddComponent<Donut_working>();
            return d;
        }).ToArray();
        // All three fryers share the same plates and plated donuts, so a cooked donut goes to
        // whichever plate is free. Clicking a fryer calls cooked_Donuts.
        Donut_making[] fryers = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject fryer = Obj("Fryer" + i, kitchen, false);
            fryer.AddComponent<Image>().sprite = rawDonut;
            fryer.AddComponent<Button>().enabled = false;
            Obj("Tray", fryer, false);
            Obj("Raw", fryer);
            var making = fryer.AddComponent<Donut_making>();
            making.timer = Img("FryerTimer" + i, kitchen);
            making.timer.fillAmount = 0;
            making.plates = plates;
            making.NewDonut = plated;
            making.GetComponent<Button>().onClick.AddListener(making.cooked_Donuts);
            return making;
        }).ToArray();
        // The fryers become the donut button's stove slots, which DonutAppearence turns on.
        work.stove1 = fryers.Select(f => f.gameObject).ToArray();
        return fryers;
    }

    /// <summary>The cake oven's button, two cakes to bake and three trays (cake4..cake6) with cream and cherry layers.</summary>
    Cakeworking Oven()
    {
        GameObject button = Obj("CakeButton", kitchen);
        button.AddComponent<Button>();
        var oven = button.AddComponent<Cakeworking>();
        oven.Oven = Img("Oven", kitchen).gameObject;
        oven.EmptynOven = new Sprite("empty oven");
        oven.timer = Img("OvenTimer", kitchen);
        // The trays are cake4..cake6 at x = 400, 500 and 600. Child 0 is the cream layer and child
        // 1 the cherry layer, which the topping tests read by index.
        GameObject[] trays = Enumerable.Range(4, 3).Select(i =>
        {
            GameObject cake = Item("cake" + i, kitchen, "Cake0", 100 * i, active: false);
            Obj("Cream", cake, false);
            Obj("Cherry", cake, false);
            cake.AddComponent<CakePlatting>();
            return cake;
        }).ToArray();
        // Two cakes can bake in turn. Both share the trays and point back to the oven button so it
        // can be re-enabled.
        oven.cake = Enumerable.Range(0, 2).Select(i =>
        {
            GameObject cake = Obj("Baking" + i, kitchen, false);
            cake.AddComponent<Image>();
            cake.AddComponent<Button>().enabled = false;
            var making = cake.AddComponent<Cake_Making>();
            making.CakeInPlate = trays;
            making.CakeBtn = button;
            return cake;
        }).ToArray();
        return oven;
    }

    /// <summary>The shake button's WorkButton, its machine and shakes with their places.</summary>
    WorkButton Shakes(int count)
    {
        // The shake button reuses the donut button's lock arrays.
        var shakeButton = Add<WorkButton>("ShakeButton", kitchen);
        shakeButton.Donut_Lock = work.Donut_Lock;
        shakeButton.Locks_Data = work.Locks_Data;
        shakeButton.ShakeMachine = Obj("Blender", kitchen);
        shakeButton.stove1 = Enumerable.Range(0, count).Select(i =>
        {
            // Shakes start inactive with dragging off. Each has a spot at (700 + 100·i, 400) that
            // it should move to once blended.
            GameObject shake = Item("Shake" + i, kitchen, "Shake", 700 + 100 * i, active: false);
            shake.GetComponent<DragWork>().enabled = false;
            var making = shake.AddComponent<ShakeMaking>();
            making.ShakePositions = Obj("ShakeSpot" + i, kitchen).transform;
            making.ShakePositions.localPosition = new Vector3(700 + 100 * i, 400, 0);
            return shake;
        }).ToArray();
        return shakeButton;
    }

    /// <summary>The coffee machine with its glasses.</summary>
    Coffee_work Machine(int glasses)
    {
        GameObject machine = Obj("CoffeeMachine", kitchen);
        // This tag marks the machine as the place the cups return to after being served.
        machine.tag = "CoffeeMachine1";
        // The machine's collider starts disabled, and the cups stand at y = 800 to the left of it.
        Box(machine, 50, 800).enabled = false;
        var work = machine.AddComponent<Coffee_work>();
        work.JuiceTimer = 0.05f;
        work.positionstore = Obj("MachineSpot", kitchen).transform;
        work.positionstore.localPosition = new Vector3(50, 800, 0);
        work.glasses = Enumerable.Range(0, glasses).Select(i =>
        {
            // Only the first cup starts active. Setup must activate the rest.
            GameObject glass = Item("Cup" + i, kitchen, "Coffee", -100 - 100 * i, active: i == 0);
            glass.transform.position = new Vector3(-100 - 100 * i, 800, 0);
            var making = glass.AddComponent<CoffeeMaking>();
            making.timer = Img("CupTimer" + i, kitchen);
            making.timer.fillAmount = 0;
            making.particle = Obj("Pour" + i, kitchen, false);
            making.fill_glass = new Sprite("full cup");
            making.glass_position = Obj("CupSpot" + i, kitchen);
            // Cup trays sit at x = 300 + 100·i, y = 800, where filled cups should land.
            making.glass_position.transform.position = new Vector3(300 + 100 * i, 800, 0);
            making.Machine = machine;
            return glass;
        }).ToArray();
        return work;
    }

    [Fact]
    public void LevelSetupAppliesTheSave()
    {
        Shop(9);
        // CustomerAdded is set true, and setup is expected to reduce the customers to one type and
        // clear the flag.
        gm.CustomerAdded = true;
        SaveData.Instance.Gems = 10;
        SaveData.Instance.CofMachine = new List<CoffeeMachine> { new CoffeeMachine { Unlocked = true }, new CoffeeMachine { Unlocked = true } };
        // Upgrades 0, 2 and 5 are unlocked: the strawberry bowl, cup cream and Oven2.
        SaveData.Instance.UpgradeCoffee = new[] { "Sterwberybowl", "Chocolatebowl", "CupCream", "CupCreamCherry", "Big", "Oven2", "Oven3" }
            .Select((n, i) => new UpGradeCoffeeShop { Name = n, Unlocked = i == 0 || i == 2 || i == 5 }).ToList();
        SaveData.Instance.Caketray[2].Unlocked = true;
        SaveData.Instance.donutplates[1].Unlocked = true;
        SaveData.Instance.Donutfryer[1].Unlocked = true;
        SaveData.Instance.Shaketray[2].Unlocked = true;
        // One type-1 coffee customer is registered. Setup at level 9 turns the five customers into
        // 3, all of type 1.
        data.Customer_OrderType1.Add(Customer("Regular", -100, 1, 1).gameObject);
        var tutorial = Add<Coffe_2>("Coffe2", kitchen);
        tutorial.basics = Obj("Basics", kitchen, false);
        tutorial.pop = Obj("Pop", kitchen, false);
        tutorial.parts = Objs("Part", 2, kitchen, active: false);
        Cakeworking oven = Oven();
        var toppings = Add<DifferentToping>("Toppings", kitchen);
        toppings.Sterwberybowl = Obj("Strawberry", kitchen, false);
        toppings.Chocolatebowl = Obj("Chocolate", kitchen, false);
        toppings.cupCakeCream = Obj("Cream", kitchen, false);
        toppings.cupCakeCreamCherry = Obj("Cherry", kitchen, false);
        toppings.cake_lock = Objs("CakeLock", 3, kitchen);
        toppings.DonutPlate_lock = Objs("PlateLock", 4, kitchen);
        toppings.Oven = oven.Oven;
        toppings.Oven_Images = new[] { new Sprite("oven 2"), new Sprite("oven 3") };
        toppings.Cake_Oven = oven.gameObject;
        Show();

        // The gems seeded here stay at 10 through setup.
        Assert.Equal((3, 3, 0, 0), (manager.TotalCustomers, manager.CustomerType1, manager.CustomerType2, manager.CustomerType3));
        Assert.Equal(10, SaveData.Instance.Gems);
        Assert.True(tutorial.parts.All(p => p.activeSelf));
        Assert.True(toppings.Sterwberybowl.activeSelf && toppings.cupCakeCream.activeSelf);
        Assert.False(toppings.Chocolatebowl.activeSelf || toppings.cupCakeCreamCherry.activeSelf);
        // Oven2 being unlocked puts the first upgraded oven sprite on the oven. The same sprite
        // also becomes the oven's empty image used after baking.
        Assert.Same(toppings.Oven_Images[0], oven.Oven.GetComponent<Image>().sprite);
        Assert.Same(toppings.Oven_Images[0], oven.EmptynOven);
        // Cake trays 0 and 2 are unlocked, so only lock 1 shows. Plates 0 and 1 are unlocked, so
        // only locks 2 and 3 show.
        Assert.Equal(new[] { false, true, false }, toppings.cake_lock.Select(l => l.activeSelf));
        Assert.Equal(new[] { false, false, true, true }, toppings.DonutPlate_lock.Select(l => l.activeSelf));
        // The fryer and shake locks follow their own expected patterns from the same seeded flags.
        Assert.Equal(new[] { true, false, true }, work.Donut_Lock.Select(l => l.activeSelf));
        Assert.Equal(new[] { true, true, false }, work.Locks_Data.Select(l => l.activeSelf));

        // The tutorial popup stays hidden through 119 calls of Frame(1) and appears after two
        // more.
        for (int i = 0; i < 119; i++) EngineHost.Frame(1);
        Assert.False(tutorial.pop.activeSelf);
        EngineHost.Frame(1);
        EngineHost.Frame(1);
        Assert.True(tutorial.pop.activeSelf);
    }

    [Fact]
    public void TheMachineFillsCupsAndSendsThemToTheTray()
    {
        Shop(2);
        SaveData.Instance.CofMachine = new List<CoffeeMachine> { new CoffeeMachine { Unlocked = true } };
        Coffee_work machine = Machine(2);
        Show();

        // Setup activates the second cup. After that, the cups follow the same fill, wait and tray
        // timing as the juicer test: filled by 2.5 s, on the tray 0.6 s later, and the next cup on
        // its own tray within three seconds more.
        Assert.True(machine.glasses[1].activeSelf);
        EngineHost.Run(2.5f);
        CoffeeMaking first = machine.glasses[0].GetComponent<CoffeeMaking>();
        Assert.True(first.waiting);
        Assert.Same(first.fill_glass, first.GetComponent<Image>().sprite);
        EngineHost.Run(0.6f);
        Assert.Equal(new Vector3(300, 800, 0), first.transform.position);
        Assert.True(first.GetComponent<DragWork>().enabled);
        EngineHost.Run(3);
        Assert.Equal(new Vector3(400, 800, 0), machine.glasses[1].transform.position);
    }

    [Fact]
    public void DonutsFryArePlatedToppedAndBurnWhenLeft()
    {
        Shop(7);
        // A second fryer and plate are unlocked, so exactly two donuts can fry at once.
        SaveData.Instance.donutplates[1].Unlocked = true;
        SaveData.Instance.Donutfryer[1].Unlocked = true;
        Donut_making[] fryers = Fryers();
        var toppings = Add<Toppings>("Toppings", kitchen);
        // The toppings only see the first two plated donuts and no cakes.
        toppings.NewDonuts = fryers[0].NewDonut.Take(2).ToArray();
        toppings.plates = fryers[0].plates;
        toppings.Cake = new GameObject[0];
        toppings.StrawberryDonut = new Sprite("strawberry donut");
        Show();
        SaveData.Instance.Coins = 50;

        // Three presses on two unlocked fryers light only two fryers, and Donut_tray records 2.
        for (int i = 0; i < 3; i++) work.DonutAppearence();
        Assert.Equal(new[] { true, true, false }, fryers.Select(f => f.gameObject.activeSelf));
        Assert.Equal(2, gm.Donut_tray);

        EngineHost.Run(6);
        Assert.Same(cookedDonut, fryers[0].GetComponent<Image>().sprite);
        // Clicking the cooked fryer moves its donut onto the first plated slot, which becomes
        // visible, plated and draggable.
        EngineHost.Click(fryers[0].GetComponent<Button>());
        EngineHost.Run(1);
        GameObject plated = fryers[0].NewDonut[0];
        Assert.True(plated.activeSelf && plated.GetComponent<Donut_working>().DonutPlated);
        Assert.True(plated.GetComponent<DragWork>().enabled);
        Assert.False(fryers[0].gameObject.activeSelf);

        // Strawberry is applied first and sets tag Donut1 and the strawberry sprite. The chocolate
        // call after it does not add chocolate.
        toppings.StrawberryTopping_Appearance();
        toppings.ChocklateTopping_Appearance();
        Assert.Equal("Donut1", plated.tag);
        Assert.Same(toppings.StrawberryDonut, plated.GetComponent<Image>().sprite);
        Assert.False(plated.GetComponent<Donut_working>().ChocklateTopping);

        // The second fryer, never collected, burns within seven seconds. It costs 4 coins and one
        // waste count, and that waste fails level 7.
        EngineHost.Run(7);
        Assert.False(fryers[1].gameObject.activeSelf);
        Assert.Equal(50 - 4, SaveData.Instance.Coins);
        Assert.Equal(1, gm.WasteFood_Donut);
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void CakesBakeToAFreeTrayBurnWithoutOneAndTakeToppings()
    {
        Shop(2);
        Cakeworking oven = Oven();
        var toppings = Add<Toppings>("Toppings", kitchen);
        toppings.NewDonuts = new GameObject[0];
        toppings.Cake = oven.cake[0].GetComponent<Cake_Making>().CakeInPlate;
        Show();
        SaveData.Instance.Coins = 50;
        Button button = oven.GetComponent<Button>();
        button.onClick.AddListener(oven.StartBaking_Cake);

        // Baking marks the oven occupied and locks its button until the cake leaves.
        EngineHost.Click(button);
        Assert.True(oven.OvenOccupied);
        Assert.False(button.interactable);
        // After 6.5 s the cake is on the only unlocked tray (index 0), the baking cake is hidden
        // and the oven shows its empty sprite.
        EngineHost.Run(6.5f);
        GameObject tray = toppings.Cake[0];
        Assert.True(tray.activeSelf && tray.GetComponent<CakePlatting>().CakePlated);
        Assert.False(oven.cake[0].activeSelf);
        Assert.Same(oven.EmptynOven, oven.Oven.GetComponent<Image>().sprite);

        // The only unlocked tray is still full, so the second cake has nowhere to go. It burns,
        // costing 4 coins and one waste, and the button becomes interactable again.
        EngineHost.Click(button);
        EngineHost.Run(7.5f);
        Assert.False(oven.cake[0].activeSelf);
        Assert.False(toppings.Cake[1].activeSelf);
        Assert.Equal(50 - 4, SaveData.Instance.Coins);
        Assert.Equal(1, gm.WasteFood_Donut);
        Assert.True(button.interactable);

        // Cherry alone leaves the tag at Cake0. Cream followed by cherry gives Cake2 and shows
        // both layers.
        toppings.CherryCakeTopping_Appearance();
        Assert.Equal("Cake0", tray.tag);
        toppings.CreamCakeTopping_Appearance();
        toppings.CherryCakeTopping_Appearance();
        Assert.Equal("Cake2", tray.tag);
        Assert.True(tray.transform.GetChild(0).gameObject.activeSelf && tray.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void TheBlenderShakesAndSetsAShakeReadyToDrag()
    {
        Shop(2);
        WorkButton blender = Shakes(2);
        Show();

        // Only the first shake tray is unlocked, so the second press activates no second shake.
        blender.ShakeAppearence();
        blender.ShakeAppearence();
        GameObject shake = blender.stove1[0];
        Assert.True(shake.activeSelf);
        Assert.False(blender.stove1[1].activeSelf);
        bool shook = false;
        // The machine's rotation is sampled over 18 frames, because it only shakes some of the
        // time.
        for (int f = 0; f < 18; f++)
        {
            EngineHost.Frame();
            shook |= blender.ShakeMachine.transform.localRotation != Quaternion.identity;
        }
        Assert.True(shook);
        Assert.True(Sounds_Coffeeshop.instance.blender.GetComponent<AudioSource>().isPlaying);

        // After 0.6 s more, the blender is level again and silent, and the shake sits on its spot
        // ready to drag.
        EngineHost.Run(0.6f);
        Assert.True(blender.ShakeMachine.transform.localRotation == Quaternion.identity);
        Assert.False(Sounds_Coffeeshop.instance.blender.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new Vector3(700, 400, 0), shake.transform.position);
        Assert.True(shake.GetComponent<DragWork>().enabled);
    }

    [Fact]
    public void CustomersTheShopCanServeComeToTheCounterAndLeaveWhenPatienceRunsOut()
    {
        Shop(2);
        // With shakes switched off and one type-1 customer, the coffee customer is picked and the
        // cake customer (icon 5) is skipped.
        manager.Shake = false;
        manager.CustomerType1 = 1;
        CoffeeCustomerManage coffeeOnly = Customer("CoffeeOnly", -100, 1, 1);
        CoffeeCustomerManage cakeFan = Customer("CakeFan", -300, 1, 5);
        data.Customer_OrderType1.AddRange(new[] { cakeFan.gameObject, coffeeOnly.gameObject });
        Show();
        EngineHost.Run(8);

        Assert.Equal(new Vector3(100, 0, 0), coffeeOnly.transform.position);
        Assert.True(coffeeOnly.mood && data.PositionOccupied[0]);
        Assert.False(cakeFan.CustomerOccupied);
        // An arriving customer counts as excited.
        Assert.Equal(1, gm.Customer_excitedCount);

        // A nearly empty mood bar makes the customer leave within three seconds, which raises both
        // counters and fails the level.
        coffeeOnly.moodtimer.fillAmount = 0.1005f;
        EngineHost.Run(3);
        Assert.Equal(1, gm.Customer_SatisfyCount);
        Assert.Equal(1, gm.Customer_Backcount1);
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void EachOrderedItemIsTakenResetAndPaid()
    {
        Shop(2);
        customers.GetComponent<Coffeecustomerhandling>().orderCount = 4;
        // Type 3 with icons 0, 1, 3 and 7 orders a shake, a coffee, the second donut and the third
        // cake.
        CoffeeCustomerManage guest = Customer("Guest", -100, 3, 0, 1, 3, 7);
        GameObject wall = Obj("ResetWall", kitchen);
        wall.tag = "ResetWall";
        Box(wall, -100, -500);
        Donut_making[] fryers = Fryers();
        Cakeworking oven = Oven();
        WorkButton blender = Shakes(1);
        Coffee_work machine = Machine(1);
        Show();
        work.DonutAppearence();
        SaveData.Instance.Coins = 0;
        // The donut is marked as Donut1 on an occupied plate, and two cakes are tagged Cake2 and
        // Cake1. Only the Cake2 one matches the order.
        GameObject donut = fryers[0].NewDonut[0], cake = oven.cake[0].GetComponent<Cake_Making>().CakeInPlate[0];
        GameObject otherCake = oven.cake[0].GetComponent<Cake_Making>().CakeInPlate[1];
        donut.SetActive(true);
        donut.tag = "Donut1";
        fryers[0].plates[0].GetComponent<platting_food>().plate_occupied = true;
        cake.SetActive(true);
        cake.tag = "Cake2";
        otherCake.SetActive(true);
        otherCake.tag = "Cake1";
        gm.CakeTagNumber = 1;
        blender.ShakeAppearence();
        guest.MoveToCounter(data.CustomerOrderPositions[0], 0);
        EngineHost.Run(2.5f);
        Vector2 counter = new Vector2(100, 0);

        // The donut pays 6 + 3. It then goes hidden, its tag returns to Donut0, its plate is freed
        // and icon 3 fades out.
        EngineHost.Drag(donut, new Vector2(-400, 150), counter);
        Assert.Equal(6 + 3, SaveData.Instance.Coins);
        Assert.False(donut.activeSelf);
        Assert.Equal("Donut0", donut.tag);
        Assert.False(fryers[0].plates[0].GetComponent<platting_food>().plate_occupied);
        Assert.Equal(0, guest.order[3].GetComponent<Image>().color.a);

        // The Cake2 cake pays 12 + 3 and clears icon 7. Icon 6 stays fully visible because the
        // Cake1 cake was never delivered.
        EngineHost.Drag(cake, new Vector2(400, 150), counter);
        Assert.Equal(6 + 3 + 12 + 3, SaveData.Instance.Coins);
        Assert.False(cake.activeSelf);
        Assert.Equal(0, guest.order[7].GetComponent<Image>().color.a);
        Assert.Equal(1, guest.order[6].GetComponent<Image>().color.a);

        // The shake pays 9 + 3 and the coffee 4 + 3, completing the four-item order and raising
        // Customer_count1 to 1.
        EngineHost.Drag(blender.stove1[0], new Vector2(700, 300), counter);
        EngineHost.Drag(machine.glasses[0], new Vector2(300, 500), counter);
        Assert.Equal(6 + 3 + 12 + 3 + 9 + 3 + 4 + 3, SaveData.Instance.Coins);
        Assert.False(blender.stove1[0].activeSelf);
        Assert.Equal(1, gm.Customer_count1);

        // The served cup is back at the machine spot (50, 800) 1.1 s later. The guest has left for
        // (-100, -200) three seconds after that.
        EngineHost.Run(1.1f);
        Assert.Equal(new Vector3(50, 800, 0), machine.glasses[0].transform.position);
        EngineHost.Run(3);
        Assert.Equal(new Vector3(-100, -200, 0), guest.transform.position);
        Assert.False(guest.CustomerOccupied || data.PositionOccupied[0]);
    }

    [Theory]
    [InlineData(3, 2, 2, true)]
    [InlineData(2, 2, 2, false)]
    [InlineData(3, 3, 2, false)]
    public void ACustomerServedTooLateFailsTheLevelsThatSaySo(int levelNumber, int tip, int mood, bool lost)
    {
        Shop(levelNumber);
        pay.tip = tip;
        customers.GetComponent<Coffeecustomerhandling>().orderCount = 2;
        CoffeeCustomerManage guest = Customer("Guest", -100, 2, 0, 1);
        WorkButton blender = Shakes(1);
        Show();
        blender.ShakeAppearence();
        guest.MoveToCounter(data.CustomerOrderPositions[0], 0);
        EngineHost.Run(1.2f);
        guest.MoodKey = mood;
        guest.mood = false;

        EngineHost.Drag(blender.stove1[0], new Vector2(100, 0));

        // Only the shake is delivered. Its 9 plus the tip, less the mood key, is added to the 5
        // coins already held.
        Assert.Equal(5 + 9 + tip - mood, SaveData.Instance.Coins);
        Assert.Equal(lost, controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void AllServedWinsAndPaysTheTargetWhileOneLeavingLoses()
    {
        Shop(5, totalCustomers: 2);
        manager.TargetCoins = 25;
        Show();
        // The gem balance reads 3 after setup, and the win below adds 2.
        Assert.Equal(3, SaveData.Instance.Gems);

        gm.Customer_count1 = 1;
        manager.levelCheck();
        Assert.False(controller.LevelCompletePanel.activeSelf || controller.LevelFailedPanel.activeSelf);
        gm.Customer_count1 = 2;
        // Two of two served wins. The 25 target is added to 5 coins, and the save's coffee level
        // becomes 6, the level after 5.
        manager.levelCheck();
        Assert.True(controller.LevelCompletePanel.activeSelf);
        Assert.Equal(5 + 25, SaveData.Instance.Coins);
        Assert.Equal(3 + 2, SaveData.Instance.Gems);
        Assert.Equal(6, SaveData.Instance.coffe_lvl);

        // One served and one gone is a loss.
        gm.Customer_count1 = 1;
        gm.Customer_Backcount1 = 1;
        manager.levelCheck();
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void TheLevelCompletePanelsShowAndDoubleTheTarget()
    {
        Shop(1);
        manager.TargetCoins = 30;
        Show();
        var panel = Add<CoinsUpdatelevel2>("Reward", controller.LevelCompletePanel);
        panel.SequenceID = 4;
        panel.LevelCoins = Add<Text>("RewardCoins", controller.LevelCompletePanel);
        panel.DoubleCoinsRewardedVideoButton = Btn("DoubleCoins", controller.LevelCompletePanel);
        var plain = Add<CoinsUpdatelevelCoffe>("Target", controller.LevelCompletePanel);
        plain.LevelCoins = Add<Text>("TargetCoins", controller.LevelCompletePanel);
        // Both panels show the 30 target. Only the rewarded panel doubles its label to 60, paying
        // the target a second time.
        gm.TaskComplete();
        EngineHost.Frame();
        Assert.Equal("30", panel.LevelCoins.text);
        Assert.Equal("30", plain.LevelCoins.text);

        EngineHost.Click(panel.DoubleCoinsRewardedVideoButton);
        Assert.Equal(5 + 30, SaveData.Instance.Coins);
        Assert.Equal("60", panel.LevelCoins.text);

        // With time running normally again, the rewarded video for sequence 4 becomes available
        // after 2.1 s.
        Time.timeScale = 1;
        EngineHost.Run(2.1f);
        Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(4));
    }
}
