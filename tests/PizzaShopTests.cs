/*
 * Builds a pizza level scene piece by piece and plays it through EngineHost frames, timed runs,
 * clicks and drags, checking coins, counters and panels. Shop creates the GameManager, the payer,
 * the kitchen, the level with its LevelManagerPizza and the customer script. Tests then add
 * customers, plates, toppings, ovens or the juicer, and call Show last, which builds the level
 * controller and runs the first frame. Coin expectations start from 5, the balance these tests
 * find after StartGame, unless a test sets SaveData.Instance.Coins itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PizzaShopTests : GameTest
{
    /// <summary>
    /// Filled in by Shop and Show for each test. xUnit makes a new class instance per test, so
    /// nothing carries over between tests.
    /// </summary>
    GameManager gm;
    GameObject root, kitchen, level, script, customers;
    GSF_GameController controller;
    LevelManagerPizza manager;
    CustomerDataPizza data;
    Coins_ManagmentPizza pay;
    /// <summary>
    /// Separate sprites for each oven stage, so an Assert.Same on a dough's image shows which stage
    /// it has reached.
    /// </summary>
    readonly Sprite rawPizza = new Sprite("dough"), cookedPizza = new Sprite("pizza"), burntPizza = new Sprite("burnt pizza");

    /// <summary>The pizza shop's level scene: the level's manager, the customer sender and the payer.</summary>
    void Shop(int levelNumber, int totalCustomers = 5)
    {
        gm = StartGame(levelNumber);
        root = Root();
        MakeSounds(root);
        pay = Add<Coins_ManagmentPizza>("Coins", root);
        pay.coins = Add<Text>("CoinsText", root);
        // Prices the traces below add up: a pizza pays 20 through SandwichCoins, fries pay 4 and a
        // coke pays 5, each with a tip of 3. For example, one pizza from 10 coins gives 10 + 20 +
        // 3 = 33.
        pay.tip = 3;
        pay.SandwichCoins = 20;
        pay.friesCoins = 4;
        pay.cokeCoins = 5;
        pay.chickenCoins = 8;
        kitchen = Obj("Kitchen", root);
        level = Obj("Level" + levelNumber, root, false);
        manager = level.AddComponent<LevelManagerPizza>();
        // Tests that need another count pass totalCustomers rather than changing it after Show.
        manager.TotalCustomers = totalCustomers;
        manager.AddCustomerBtn = Obj("AddCustomer", level, false);
        script = Obj("Script", level, false);
        manager.Script = script;
        data = Add<CustomerDataPizza>("CustomerData", script);
        // The only counter spot is at (100, 0, 0), which is where the drags below drop their food
        // to serve.
        data.CustomerOrderPositions = new[] { Obj("Counter0", script).transform };
        data.CustomerOrderPositions[0].position = new Vector3(100, 0, 0);
        data.Customer_OrderType1 = new List<GameObject>();
        data.Customer_OrderType2 = new List<GameObject>();
        data.Customer_OrderType3 = new List<GameObject>();
        customers = Obj("Customers", script);
        // By default a customer orders one item. Tests with larger orders raise orderCount before
        // Show.
        customers.AddComponent<customer_handlingPizza>().orderCount = 1;
    }

    void Show()
    {
        // The controller is built only after every object exists, so the frame that follows runs
        // start-up with everything wired.
        controller = LevelController(root, level);
        root.SetActive(true);
        EngineHost.Frame();
    }

    /// <summary>A customer at its start spot: order icons (0 chicken, 1 fries, 2 coke, 3-5 pizzas) and a recipe bubble.</summary>
    customer_managerPizza Customer(string name, float x, int type, Topping[] recipe, params int[] icons)
    {
        // The icon codes follow the summary above. The numbers 2 and 20 are passed through
        // unchanged to the base helper.
        var c = Customer<customer_managerPizza>(customers, name, x, 2, 20, icons);
        c.CustomerOrderType = type;
        // Order flags sized for the slots the customer code indexes. Slot 0 of sandwich_order
        // stays true while a pizza is still owed.
        c.sandwich_order = new bool[3];
        c.burger_order = new bool[15];
        // The recipe bubble carries the toppings a delivered pizza must match.
        Img("Recipe", c.gameObject).gameObject.AddComponent<_CustomerPizzaHandler>()._pizzaRecipie = new PizzaRecipie { toppings = recipe };
        return c;
    }

    /// <summary>A plate's pizza, which takes toppings and is dragged to customers.</summary>
    Pizza PlatedPizza(string name, float x)
    {
        GameObject go = Obj(name, kitchen, false);
        // The drop handlers look up plated pizzas by this tag.
        go.tag = "Sandwich0";
        go.AddComponent<Image>();
        go.AddComponent<DragWork>();
        go.AddComponent<testPizza>();
        var platting = go.AddComponent<sandwich_platting>();
        platting.ketchupLayer = Obj("Ketchup", go, false);
        platting.MayoLayer = Obj("Mayo", go, false);
        Obj("item", go);
        Box(go, x, 300, 40);
        var pizza = go.AddComponent<Pizza>();
        // One sprite per piece slot on the plate, six in all.
        pizza.items = Enumerable.Range(0, 6).Select(i => new Sprite("piece" + i)).ToArray();
        pizza.back_pos = Obj("Back" + name, kitchen);
        pizza.AddedToping = new List<Topping>();
        return pizza;
    }

    GameObject Piece(string tag, Topping kind, float x)
    {
        // The x position is part of the name, so pieces that share a tag still get distinct names.
        GameObject go = Obj(tag + x, kitchen);
        go.tag = tag;
        go.AddComponent<Image>();
        go.AddComponent<DragWork>();
        go.AddComponent<ToppingType>().toppingData = kind;
        Box(go, x, 600);
        return go;
    }

    /// <summary>The drinks dispenser with its two glasses, which fill there and wait at their tray spots.</summary>
    juicer_workPizza Juicer()
    {
        GameObject juicer = Obj("Juicer", kitchen);
        juicer.tag = "juicer";
        juicer.AddComponent<Image>();
        // The juicer's own box is disabled, so drops land on the glasses rather than on the
        // machine.
        Box(juicer, 50, 800).enabled = false;
        var juicing = juicer.AddComponent<juicer_workPizza>();
        // The short fill time lets a glass be ready within the first timed run. Level setup may
        // replace it from the save, as the 0.04 case shows.
        juicing.JuiceTimer = 0.05f;
        juicing.locked_glass = Obj("LockedGlass", kitchen);
        juicing.positionstore = Obj("JuicerSpot", kitchen).transform;
        juicing.positionstore.localPosition = new Vector3(50, 800, 0);
        juicing.glasses = Enumerable.Range(0, 2).Select(i =>
        {
            // Only glass 0 starts active. The setup test expects glass 1 to stay hidden while the
            // locked-glass marker shows.
            GameObject glass = Obj("Glass" + i, kitchen, i == 0);
            glass.tag = "coke";
            Box(glass, -100 - 100 * i, 800);
            glass.AddComponent<Image>();
            glass.AddComponent<DragWork>();
            var making = glass.AddComponent<juice_makingPizza>();
            making.timer = Img("GlassTimer" + i, kitchen);
            making.timer.fillAmount = 0;
            making.particle = Obj("Pour" + i, kitchen, false);
            making.glass_position = Obj("GlassSpot" + i, kitchen);
            making.glass_position.transform.position = new Vector3(300 + 100 * i, 800, 0);
            return glass;
        }).ToArray();
        return juicing;
    }

    [Fact]
    public void LevelSetupAppliesTheSaveToOvensToppingsAndCustomers()
    {
        Shop(12);
        // Set beforehand so the test can see level setup clear it.
        gm.CustomerAdded = true;
        var fast = new Sprite("fast juicer");
        // The juicer sprite and the 0.04 time expected below come from the second unlocked juicer
        // entry.
        SaveData.Instance.juice = new List<Juicer> { new Juicer { Unlocked = true }, new Juicer { Unlocked = true, JuicerImage = fast, efficiencyTime = 0.04f } };
        var oven = new Sprite("brick oven");
        SaveData.Instance.Stoved = new List<Stove> { new Stove { Unlocked = true, GrillImage = oven } };
        // Only Glass, Nuggets and Olives are unlocked, so the Tomatoes and Mushrooms locks must
        // stay on and their groups stay off.
        SaveData.Instance.Pizza = new[] { "Glass", "Nuggets", "Olives", "Tomatoes", "Mushrooms" }
            .Select(n => new Ingredients { Name = n, Unlocked = n == "Nuggets" || n == "Olives" || n == "Glass" }).ToList();
        // Stove 1 is locked and stoves 0 and 2 are open.
        SaveData.Instance.PizzaStove = Enumerable.Range(0, 3).Select(i => new Pizza_Stove { Unlocked = i != 1 }).ToList();
        juicer_workPizza juicing = Juicer();
        GameObject juicer = juicing.gameObject;
        GameObject grill = Obj("Grill", kitchen);
        grill.tag = "kitchen";
        grill.AddComponent<Image>();
        var ovens = Add<pizzaWork>("Ovens", kitchen);
        ovens.Stoves_locks = Objs("OvenLock", 3, kitchen);
        ovens.Lights_stove = Objs("OvenLight", 3, kitchen, active: false);
        ovens.t1 = Obj("T1", kitchen, false);
        var menu = Add<Manager_DataPizza>("Toppings", kitchen);
        // Each menu group is a single inactive object, so activeSelf on element 0 tells whether
        // setup turned that group on.
        GameObject[] Group(string n) => Objs(n, 1, kitchen, active: false);
        menu.Nuggets = Group("Nuggets"); menu.Olives = Group("Olives"); menu.Tomatoes = Group("Tomatoes"); menu.Mushrooms = Group("Mushrooms");
        menu.chips = Group("Chips"); menu.coke = Group("Coke"); menu.Cheese_peeproni = Group("CP");
        menu.Cheese_nugget_Customers = Group("CN"); menu.Cheese_nugget_Pepproni_Customers = Group("CNP"); menu.CNO_Customers = Group("CNO");
        menu.CNT_Customers = Group("CNT"); menu.CNM_Customers = Group("CNM"); menu.Cheese_olives_Customers = Group("CO");
        menu.Cheese_olives_Pepproni_Customers = Group("COP"); menu.COT_Customers = Group("COT"); menu.COM_Customers = Group("COM");
        menu.Cheese_mushrooms_Customers = Group("CM"); menu.Cheese_mushrooms_Pepproni_Customers = Group("CMP"); menu.CTM_Customers = Group("CTM");
        menu.Cheese_tomato_Customers = Group("CT"); menu.Cheese_tomato_Pepproni_Customers = Group("CTP");
        menu.Four_Combo_Customers = Group("Four"); menu.Five_Combo_Customers = Group("Five"); menu.Six_Combo_Customers = Group("Six");
        menu.Nugget_lock = Obj("NuggetLock", kitchen); menu.Olives_lock = Obj("OlivesLock", kitchen);
        menu.Tomatoes_lock = Obj("TomatoesLock", kitchen); menu.Mushrooms_lock = Obj("MushroomsLock", kitchen);
        manager.CustomerType1 = 2;
        manager.CustomerType2 = 2;
        Show();
        EngineHost.Frame();

        Assert.Same(fast, juicer.GetComponent<Image>().sprite);
        Assert.Equal(0.04f, juicing.JuiceTimer);
        Assert.False(juicing.glasses[1].activeSelf);
        Assert.True(juicing.locked_glass.activeSelf);
        Assert.Same(oven, grill.GetComponent<Image>().sprite);
        // With five customers and two of each of the first two types set before Show, setup is
        // expected to leave 3 customers, 3 of type 1 and none of type 2.
        Assert.Equal((3, 3, 0), (manager.TotalCustomers, manager.CustomerType1, manager.CustomerType2));
        Assert.False(gm.CustomerAdded);
        // The locks follow the stove save exactly. The expected lights are the pattern this level
        // produces.
        Assert.Equal(new[] { false, true, false }, ovens.Stoves_locks.Select(l => l.activeSelf));
        Assert.Equal(new[] { false, true, true }, ovens.Lights_stove.Select(l => l.activeSelf));
        Assert.False(menu.Nugget_lock.activeSelf || menu.Olives_lock.activeSelf);
        Assert.True(menu.Tomatoes_lock.activeSelf && menu.Mushrooms_lock.activeSelf);
        Assert.True(menu.Nuggets[0].activeSelf && menu.Olives[0].activeSelf && menu.CNO_Customers[0].activeSelf && menu.Cheese_peeproni[0].activeSelf);
        Assert.False(menu.Tomatoes[0].activeSelf || menu.CNT_Customers[0].activeSelf || menu.Four_Combo_Customers[0].activeSelf);
    }

    /// <summary>The ovens, with a dough tray each, sending cooked pizzas to the plates given.</summary>
    pizzaWork Ovens(params Pizza[] plates)
    {
        var ovens = Add<pizzaWork>("Ovens", kitchen);
        ovens.raw_food = rawPizza;
        ovens.cooked_food = cookedPizza;
        ovens.burnt_food = burntPizza;
        // A burnt pizza costs 6 coins, so a balance of 50 drops to 44.
        ovens.wastageDeduction = 6;
        ovens.t1 = Obj("T1", kitchen, false);
        ovens.Stoves_locks = Objs("OvenLock", 3, kitchen);
        ovens.Lights_stove = Objs("OvenLight", 3, kitchen, active: false);
        ovens.PizzaDough = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject dough = Obj("Dough" + i, kitchen, false);
            dough.AddComponent<Image>().sprite = rawPizza;
            dough.AddComponent<Button>().enabled = false;
            Obj("Tray", dough, false);
            Obj("Raw", dough);
            var move = dough.AddComponent<Pizzamove>();
            move.timer = Img("OvenTimer" + i, kitchen);
            move.timer.fillAmount = 0;
            // Each dough is given every plate, so a cooked pizza can go to any of them.
            move.pizaaOriginal = plates.Select(p => p.gameObject).ToArray();
            move.t2 = Obj("T2", kitchen, false);
            move.t3 = Obj("T3", kitchen, false);
            // Clicking a cooked dough is what moves the pizza to a plate. The button starts
            // disabled and becomes clickable once the pizza is cooked.
            dough.GetComponent<Button>().onClick.AddListener(move.cookedPizza);
            return dough;
        }).ToArray();
        // Stove 1 is locked here too, which is why dough 1 never appears in the bake test.
        SaveData.Instance.PizzaStove = Enumerable.Range(0, 3).Select(i => new Pizza_Stove { Unlocked = i != 1 }).ToList();
        return ovens;
    }

    [Fact]
    public void OvensBakeAPizzaToAPlateAndBurnOneLeftTooLong()
    {
        Shop(2);
        Pizza plate = PlatedPizza("Pizza1", 0);
        pizzaWork ovens = Ovens(plate);
        Show();
        // Set after Show so level setup cannot change the balance the burn deduction is measured
        // from.
        SaveData.Instance.Coins = 50;

        // Three calls, one per dough. The locked stove's dough stays hidden and gives true, false,
        // true.
        ovens.PizzaAppearence();
        ovens.PizzaAppearence();
        ovens.PizzaAppearence();
        Assert.Equal(new[] { true, false, true }, ovens.PizzaDough.Select(d => d.activeSelf));

        // Six seconds are enough for dough 0 to show the cooked sprite.
        EngineHost.Run(6);
        Pizzamove first = ovens.PizzaDough[0].GetComponent<Pizzamove>();
        Assert.Same(cookedPizza, first.GetComponent<Image>().sprite);
        EngineHost.Click(first.GetComponent<Button>());
        // Half a second lets the pizza reach the plate. The plate then counts as holding a pizza,
        // and the oven tray is freed.
        EngineHost.Run(0.5f);
        Assert.True(plate.gameObject.activeSelf);
        Assert.True(plate.GetComponent<testPizza>().PizzaPlate);
        Assert.False(first.gameObject.activeSelf);
        Assert.False(first.OvenTray);

        // Seven more seconds burn dough 2, which was never clicked: it is hidden, 6 of the 50
        // coins are taken, one waste is counted and the level fails.
        EngineHost.Run(7);
        Assert.False(ovens.PizzaDough[2].activeSelf);
        Assert.Equal(50 - 6, SaveData.Instance.Coins);
        Assert.Equal(1, gm.WasteFood_Count);
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void CheeseGoesFirstThenEachToppingOnce()
    {
        Shop(3);
        Pizza pizza = PlatedPizza("Pizza1", 0);
        GameObject earlyTomato = Piece("tomato", Topping.tomato, -300);
        GameObject cheese = Piece("cheese", Topping.cheese, -200);
        GameObject tomato = Piece("tomato", Topping.tomato, -100);
        GameObject secondTomato = Piece("tomato", Topping.tomato, 100);
        GameObject salami = Piece("salami", Topping.salami, 200);
        Show();
        // The plate is activated only after Show, since a plated pizza is what accepts toppings.
        pizza.gameObject.SetActive(true);
        EngineHost.Frame();
        var onPizza = new Vector2(0, 300);

        // A tomato dropped before any cheese is refused and sent back to its start at (-300, 600,
        // 0).
        EngineHost.Drag(earlyTomato, new Vector2(-300, 450), onPizza);
        EngineHost.Drag(cheese, new Vector2(-200, 450), onPizza);
        EngineHost.Frame();
        EngineHost.Drag(tomato, new Vector2(-100, 450), onPizza);
        // The second tomato is a duplicate and is refused, so the list keeps one of each topping,
        // in the order they were accepted.
        EngineHost.Drag(secondTomato, new Vector2(100, 450), onPizza);
        EngineHost.Drag(salami, new Vector2(200, 450), onPizza);

        Assert.Equal(new[] { Topping.cheese, Topping.tomato, Topping.salami }, pizza.AddedToping);
        Transform item = pizza.transform.Find("item");
        // Accepted pieces are reparented under the plate's "item" child in the order they landed.
        Assert.Equal(new[] { cheese, tomato, salami }, Enumerable.Range(0, item.childCount).Select(i => item.GetChild(i).gameObject));
        Assert.Equal(new Vector3(-300, 600, 0), earlyTomato.transform.position);
        // A placed topping can no longer be dragged, but the pizza itself still can.
        Assert.False(tomato.GetComponent<DragWork>().enabled);
        Assert.True(pizza.GetComponent<DragWork>().enabled);
    }

    [Fact]
    public void APizzaIsTakenOnlyWhenItsToppingsAreTheRecipe()
    {
        Shop(5);
        // Two items: a coke (icon 2) and a pizza (icon 3) whose recipe is cheese then salami.
        customers.GetComponent<customer_handlingPizza>().orderCount = 2;
        customer_managerPizza guest = Customer("Guest", -100, 2, new[] { Topping.cheese, Topping.salami }, 2, 3);
        GameObject wall = Obj("ResetWall", kitchen);
        wall.tag = "ResetWall";
        Box(wall, -100, -500);
        Pizza pizza = PlatedPizza("Pizza1", 0);
        Pizza secondPizza = PlatedPizza("Pizza2", -300);
        juicer_workPizza juicing = Juicer();
        Show();
        SaveData.Instance.Coins = 10;
        pizza.gameObject.SetActive(true);
        guest.MoveToCounter(data.CustomerOrderPositions[0], 0);
        // 2.5 seconds bring the guest to the counter and fill glass 0, whose timer is 0.05.
        EngineHost.Run(2.5f);
        Vector2 counter = new Vector2(100, 0);

        // Tomato is not in the recipe, so this delivery pays nothing and the pizza stays owed.
        pizza.AddedToping.AddRange(new[] { Topping.cheese, Topping.tomato });
        EngineHost.Drag(pizza.gameObject, new Vector2(0, 150), counter);
        Assert.Equal(10, SaveData.Instance.Coins);
        Assert.True(guest.sandwich_order[0]);

        // With the recipe matched, the pizza pays 20 plus the tip of 3, clears its toppings and
        // leaves the plate empty and hidden.
        pizza.AddedToping[1] = Topping.salami;
        EngineHost.Drag(pizza.gameObject, new Vector2(0, 150), counter);
        Assert.Equal(10 + 20 + 3, SaveData.Instance.Coins);
        Assert.False(guest.sandwich_order[0]);
        Assert.Empty(pizza.AddedToping);
        Assert.False(pizza.gameObject.activeSelf);
        Assert.False(pizza.GetComponent<testPizza>().PizzaPlate);

        // A second pizza of the same recipe is not taken once the pizza is delivered.
        secondPizza.gameObject.SetActive(true);
        secondPizza.AddedToping.AddRange(new[] { Topping.cheese, Topping.salami });
        // A matching pizza is refused once the pizza part is served: coins stay at 33 and no
        // customer is counted.
        EngineHost.Drag(secondPizza.gameObject, new Vector2(-300, 150), counter);
        Assert.Equal(10 + 20 + 3, SaveData.Instance.Coins);
        Assert.Equal(0, gm.Customer_count);

        GameObject coke = juicing.glasses[0];
        Assert.True(coke.GetComponent<juice_makingPizza>().waiting);
        // The coke completes the order: 33 + 5 + 3 = 41, and only now does the served-customer
        // count reach 1.
        EngineHost.Drag(coke, new Vector2(300, 400), counter);
        Assert.Equal(10 + 20 + 3 + 5 + 3, SaveData.Instance.Coins);
        Assert.Equal(1, gm.Customer_count);
        Assert.True(coke.GetComponent<juice_makingPizza>().given);

        // Four seconds later the guest has left to (-100, -200, 0), freeing both its own flag and
        // counter 0.
        EngineHost.Run(4);
        Assert.Equal(new Vector3(-100, -200, 0), guest.transform.position);
        Assert.False(guest.CustomerOccupied);
        Assert.False(data.PositionOccupied[0]);
    }

    /// <summary>
    /// Coins are the starting 5 + 4 for fries + tip − mood. The level 3 case with tip 2 and mood 2
    /// fails, the same values at level 5 do not, and level 3 with tip 3 does not.
    /// </summary>
    [Theory]
    [InlineData(3, 2, 2, true)]
    [InlineData(5, 2, 2, false)]
    [InlineData(3, 3, 2, false)]
    public void ACustomerServedTooLateFailsTheLevelsThatSaySo(int levelNumber, int tip, int mood, bool lost)
    {
        Shop(levelNumber);
        pay.tip = tip;
        customers.GetComponent<customer_handlingPizza>().orderCount = 3;
        customer_managerPizza guest = Customer("Guest", -100, 1, new Topping[0], 1);
        cooked_work fries = Obj("Fries", kitchen).AddComponent<cooked_work>();
        fries.tag = "fries";
        fries.timer = Img("FriesTimer", kitchen);
        fries.gameObject.AddComponent<Image>();
        fries.gameObject.AddComponent<DragWork>();
        Box(fries.gameObject, 0, 300);
        Show();
        guest.MoveToCounter(data.CustomerOrderPositions[0], 0);
        EngineHost.Run(1.2f);
        // The mood penalty is set after the guest reaches the counter, so it applies to this
        // delivery.
        guest.MoodKey = mood;
        guest.mood = false;

        EngineHost.Drag(fries.gameObject, new Vector2(100, 0));

        Assert.Equal(5 + 4 + tip - mood, SaveData.Instance.Coins);
        Assert.Equal(lost, controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void CustomersTheShopCanServeComeToTheCounterAndLeaveWhenPatienceRunsOut()
    {
        Shop(4);
        // The shop offers chicken and burger_order[1] but no fries, so only the trio, with icons
        // 0, 3 and 7, is expected at the counter.
        manager.Fries = false;
        manager.chicken = true;
        manager.burger_order[1] = true;
        manager.CustomerType3 = 3;
        // Three counter spots, so a missing customer is not explained by a lack of room.
        data.CustomerOrderPositions = data.CustomerOrderPositions.Concat(new[] { Obj("Counter1", script).transform, Obj("Counter2", script).transform }).ToArray();
        customer_managerPizza trio = Customer("Trio", -100, 3, new Topping[0], 0, 3, 7);
        customer_managerPizza friesFan = Customer("FriesFan", -300, 1, new Topping[0], 1);
        // Three-item customers whose order only two kinds of the menu can serve.
        customer_managerPizza cokeAndPizza = Customer("CokeAndPizza", -500, 3, new Topping[0], 2, 3);
        customer_managerPizza cokeAndBurger = Customer("CokeAndBurger", -700, 3, new Topping[0], 2, 7);
        data.Customer_OrderType3.AddRange(new[] { trio.gameObject, cokeAndPizza.gameObject, cokeAndBurger.gameObject });
        data.Customer_OrderType1.Add(friesFan.gameObject);
        manager.CustomerType1 = 1;
        Show();
        EngineHost.Run(8);

        Assert.Equal(new Vector3(100, 0, 0), trio.transform.position);
        Assert.True(trio.mood && data.PositionOccupied[0]);
        Assert.False(friesFan.CustomerOccupied);
        Assert.False(cokeAndPizza.CustomerOccupied || cokeAndBurger.CustomerOccupied);

        // Almost no patience is left, so three seconds make the trio leave: one customer is
        // counted as gone back and the level fails.
        trio.moodtimer.fillAmount = 0.1005f;
        EngineHost.Run(3);
        Assert.Equal(1, gm.Customer_Backcount);
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void AllServedWinsAndPaysTheTargetWhileOneLeavingLoses()
    {
        Shop(7, totalCustomers: 2);
        manager.TargetCoins = 30;
        Show();

        // One of two customers served neither wins nor loses.
        gm.Customer_count = 1;
        manager.levelCheck();
        Assert.False(controller.LevelCompletePanel.activeSelf || controller.LevelFailedPanel.activeSelf);
        gm.Customer_count = 2;
        manager.levelCheck();
        Assert.True(controller.LevelCompletePanel.activeSelf);
        // The win pays the target of 30 on top of the starting 5 and moves the saved pizza level
        // from 7 to 8.
        Assert.Equal(5 + 30, SaveData.Instance.Coins);
        Assert.Equal(8, SaveData.Instance.pizza_lvl);

        // The complete panel is hidden first, so the failed panel is the only new result.
        controller.LevelCompletePanel.SetActive(false);
        gm.Customer_count = 1;
        // One customer leaving makes levelCheck fail the level even though the other was served.
        gm.Customer_Backcount = 1;
        manager.levelCheck();
        Assert.True(controller.LevelFailedPanel.activeSelf);
    }

    [Fact]
    public void TheLevelCompletePanelsShowAndDoubleTheTarget()
    {
        Shop(1);
        manager.TargetCoins = 40;
        Show();
        var panel = Add<CoinsUpdatelevel1>("Reward", controller.LevelCompletePanel);
        // The sequence id picked here is the one checked for a rewarded video at the end.
        panel.SequenceID = 3;
        panel.LevelCoins = Add<Text>("RewardCoins", controller.LevelCompletePanel);
        panel.DoubleCoinsRewardedVideoButton = Btn("DoubleCoins", controller.LevelCompletePanel);
        var plain = Add<CoinsUpdatelevelPizza>("Target", controller.LevelCompletePanel);
        plain.LevelCoins = Add<Text>("TargetCoins", controller.LevelCompletePanel);
        gm.TaskComplete();
        EngineHost.Frame();
        Assert.Equal("40", panel.LevelCoins.text);
        Assert.Equal("40", plain.LevelCoins.text);

        // Doubling shows 80 but adds only 40 to the coins, 5 + 40, and disables the button so it
        // cannot be used twice.
        EngineHost.Click(panel.DoubleCoinsRewardedVideoButton);
        Assert.Equal(5 + 40, SaveData.Instance.Coins);
        Assert.Equal("80", panel.LevelCoins.text);
        Assert.False(panel.DoubleCoinsRewardedVideoButton.interactable);

        // The time scale is set back to 1 so the timed run advances, and 2.1 seconds later a video
        // for sequence 3 is available.
        Time.timeScale = 1;
        EngineHost.Run(2.1f);
        Assert.True(ConsoliAds.Instance.IsRewardedVideoAvailable(3));
    }

    [Fact]
    public void TheFirstLevelShowsTheOvenHint()
    {
        Shop(1);
        pizzaWork ovens = Ovens(PlatedPizza("Pizza1", 0));
        Show();

        // Level 1 shows the oven hint at start, and the first oven appearance hides it.
        Assert.True(ovens.t1.activeSelf);
        ovens.PizzaAppearence();
        Assert.False(ovens.t1.activeSelf);
    }
}
