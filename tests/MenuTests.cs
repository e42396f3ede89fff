/*
 * Drives menu and level-flow components through EngineHost frames and asserts what they show,
 * enable or load. Most tests call StartGame first so a GameManager exists, build objects under a
 * root, set the components' fields by hand, then activate the root and step a frame so start-up
 * code has run before any assertion. Scene changes are read back through SceneManager, pause and
 * resume through Time.timeScale, and the zoom test reads the Animator's current state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Each case checks one saved kitchen: K4, p2 and the pizza panel's button belong to kitchen 2,
    /// while K3, p1 and the coffee panel belong to kitchen 3. Both kitchen buttons are enabled only
    /// in kitchen 4.
    /// </summary>
    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void KitchenButtonsFollowTheSavedKitchen(int kitchen)
    {
        StartGame();
        SaveData.Instance.kitchen = kitchen;
        GameObject root = Root();
        var menu = Add<UnlockData>("Menu", root);
        menu.K3 = Obj("K3", root);
        menu.K4 = Obj("K4", root);
        menu.p1 = Obj("P1", root);
        menu.p2 = Obj("P2", root, false);
        menu.Pizza = new Sprite("pizza button");
        menu.coffe = new Sprite("coffee button");
        menu._Pizza = Kitchen("PizzaButton", root);
        menu._Coffe = Kitchen("CoffeeButton", root);
        var pizza = Kitchen("PizzaPanel", root).AddComponent<pizzaPanel>();
        pizza.Pizza = menu.Pizza;
        var coffee = Kitchen("CoffeePanel", root).AddComponent<CoffePanel>();
        coffee.coffe = menu.coffe;
        // Activating the root before the frame lets UnlockData read SaveData.kitchen with every
        // field already wired.
        root.SetActive(true);
        EngineHost.Frame();

        Assert.Equal(kitchen == 3, menu.K3.activeSelf);
        Assert.Equal(kitchen == 2, menu.K4.activeSelf);
        Assert.Equal(kitchen == 3, menu.p1.activeSelf);
        Assert.Equal(kitchen == 2, menu.p2.activeSelf);
        Assert.Equal(kitchen == 4, menu._Pizza.GetComponent<Button>().enabled && menu._Coffe.GetComponent<Button>().enabled);
        Assert.Equal(kitchen == 2, pizza.GetComponent<Button>().enabled);
        Assert.Equal(kitchen == 3, coffee.GetComponent<Button>().enabled);
        // In kitchen 3 the coffee panel's image takes the menu's coffee sprite. In the other
        // kitchens the sprite stays null, so the null-conditional yields null and matches the
        // expected value.
        Assert.Equal(kitchen == 3 ? "coffee button" : null, coffee.GetComponent<Image>().sprite?.name);
    }

    /// <summary>
    /// The Button starts disabled, so an enabled button after the frame can only come from the menu
    /// code.
    /// </summary>
    static GameObject Kitchen(string name, GameObject parent)
    {
        GameObject go = Img(name, parent).gameObject;
        go.AddComponent<Button>().enabled = false;
        return go;
    }

    [Fact]
    public void TheStoreButtonFlagsTheStoreAndLoadsLevelSelection()
    {
        StartGame();
        var goes = Add<StoreGoes>("StoreGoes", Root());
        // The component sits under the root, so activating its parent is what lets it start.
        goes.transform.parent.gameObject.SetActive(true);
        EngineHost.Frame();

        // Store() is followed by a frame so the scene load requested here has finished before the
        // asserts run.
        goes.Store();
        EngineHost.Frame();

        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
        // A destroyed Unity object converts to false, so this checks that the load removed
        // StoreGoes while the GameManager survived it.
        Assert.False(goes);
        Assert.True(GameManager.Instance);
        // Writing 0 and then resetting the host shows that the 1 written by Store() was persisted,
        // since the reset drops the unsaved 0.
        PlayerPrefs.SetInt("StoreWindow", 0);
        EngineHost.Reset();
        Assert.Equal(1, PlayerPrefs.GetInt("StoreWindow"));
    }

    [Fact]
    public void MainScreenButtonsLoadTheirScenes()
    {
        StartGame();
        GameObject root = Root();
        var store = Add<Store_Manager>("Store", root);
        store.GrillStoves = new System.Collections.Generic.List<GrillStove> { new GrillStove { grillTypes = new GrillType[0], unlocks_Grills = Btn("All", root) } };
        root.SetActive(true);
        // The two MainScreen methods load different scenes: SplashScreen from the store and
        // StoreManager from Manager_Data, each checked with no frame stepped.
        store.MainScreen();
        Assert.Equal("SplashScreen", SceneManager.GetActiveScene().name);
        Obj("Data").AddComponent<Manager_Data>().MainScreen();
        Assert.Equal("StoreManager", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheLevelsPopUpShowsAfterItsWait()
    {
        StartGame(level: 13);
        GameObject root = Root();
        var data = Add<Manager_Data>("Data", root);
        data.basic = Obj("Basic", root, false);
        data.pop = Obj("DataPop", root, false);
        var looks = Add<Appearences>("Looks", root);
        looks.c1 = Obj("C1", root, false);
        looks.c2 = Obj("C2", root, false);
        looks.c3 = Obj("C3", root, false);
        looks.pop = Obj("LooksPop", root, false);
        root.SetActive(true);
        // One frame is enough for level 13 to show c1–c3 and hide basic, well before either popup
        // appears.
        EngineHost.Frame();
        Assert.True(looks.c1.activeSelf && looks.c2.activeSelf && looks.c3.activeSelf);
        Assert.False(data.basic.activeSelf);

        // After 119 one-unit frames neither popup is up, and after two more both are, so the wait
        // ends between frame 119 and frame 121.
        for (int i = 0; i < 119; i++) EngineHost.Frame(1);
        Assert.False(data.pop.activeSelf || looks.pop.activeSelf);
        EngineHost.Frame(1);
        EngineHost.Frame(1);
        Assert.True(data.pop.activeSelf && looks.pop.activeSelf);
    }

    [Fact]
    public void ZoomAlternatesItsAnimations()
    {
        GameObject go = Obj("Zoom");
        var animator = go.AddComponent<Animator>();
        var zoom = go.AddComponent<MouseDownHandler>();

        // Each Zoom call flips the animator: the first goes to ScaleUp and the second to
        // ScaleDown.
        zoom.Zoom();
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("ScaleUp"));
        zoom.Zoom();
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("ScaleDown"));
    }

    [Fact]
    public void LevelFlowButtonsReachTheGameManager()
    {
        GameManager gm = StartGame();
        GameObject root = Root();
        GSF_GameController controller = Controller(root, Obj("Level1", root, false));
        controller.Players = Enumerable.Range(0, 2).Select(i =>
            new Player_Attributes { PlayerObject = Obj("Player" + i, root), PlayerControls = Add<CanvasGroup>("Controls" + i, root) }).ToArray();
        var demo = Add<GSFDemo>("Demo", root);
        var time = Add<TimeScaleHandle>("Time", root);
        root.SetActive(true);
        EngineHost.Frame();

        // Switching to player 1 leaves only that player's object active and makes its controls
        // interactable.
        demo.SwitchPlayer(1);
        Assert.Equal(new[] { false, true }, controller.Players.Select(p => p.PlayerObject.activeSelf));
        Assert.True(controller.Players[1].PlayerControls.interactable);
        // Calling the GameManager directly with false turns player 0's controls off, the same path
        // the demo's buttons use.
        gm.SwitchPlayer(0, false);
        Assert.False(controller.Players[0].PlayerControls.interactable);
        demo.PauseTimer();
        Assert.Equal(0, Time.timeScale);
        demo.ResumeTimer();
        Assert.Equal(1, Time.timeScale);
        // Losing shows the failed panel, and _Time is then expected to put the time scale back to
        // 1.
        demo.GameLoose(1);
        Assert.True(controller.LevelFailedPanel.activeSelf);
        time._Time();
        Assert.Equal(1, Time.timeScale);
        demo.TaskComplete();
        Assert.True(controller.LevelCompletePanel.activeSelf);
    }
}
