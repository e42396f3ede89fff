using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a clean engine and its own save folder. Scenes are built as the engine loads them:
/// objects under an inactive root, fields set, then the root is switched on. A test fails if a
/// script threw on the way.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable(Application.DataPathVariable, Folder);
        EngineHost.Reset();
        UnityEngine.Random.InitState(7);
    }

    public virtual void Dispose()
    {
        Exception[] errors = EngineHost.Errors.ToArray();
        EngineHost.Reset();
        if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        Assert.Empty(errors);
    }

    /// <summary>The first scene's GameManager, which loads the save.</summary>
    protected static GameManager StartGame(int level = 1)
    {
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.CurrentLevel = level;
        return gm;
    }

    protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    protected static Image Img(string name, GameObject parent = null, bool active = true) => Obj(name, parent, active).AddComponent<Image>();

    protected static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
    {
        var objects = new GameObject[count];
        for (int i = 0; i < count; i++) objects[i] = Obj(name + i, parent, active);
        return objects;
    }

    protected static GameObject Root()
    {
        var root = new GameObject("Scene");
        root.SetActive(false);
        return root;
    }

    /// <summary>The level scene's controller with its panels and levels.</summary>
    protected static GSF_GameController Controller(GameObject root, params GameObject[] levels)
    {
        var c = Add<GSF_GameController>("GSF_GameController", root);
        c.Levels = levels.Select(l => new Level_Data { LevelObject = l }).ToArray();
        c.LevelCompletePanel = Obj("LevelComplete", root, false);
        c.LevelFailedPanel = Obj("LevelFailed", root, false);
        c.FailIcon = Img("FailIcon", c.LevelFailedPanel);
        c.FailReason = Add<Text>("FailReason", c.LevelFailedPanel);
        c.GameOverInfo = new[]
        {
            new GameOver { Icon = new Sprite("unhappy"), Reason = "A customer left" },
            new GameOver { Icon = new Sprite("burnt"), Reason = "Food was wasted" }
        };
        return c;
    }

    /// <summary>The controller with the given object as the current level's, the earlier levels empty.</summary>
    protected static GSF_GameController LevelController(GameObject root, GameObject level)
    {
        int current = GameManager.Instance.CurrentLevel;
        return Controller(root, Enumerable.Range(1, current).Select(i => i == current ? level : Obj("Level" + i, root, false)).ToArray());
    }

    protected static void Set(object target, string field, object value) => target.GetType().GetField(field)?.SetValue(target, value);

    /// <summary>
    /// A customer of any kitchen at its start spot: its face (child 0), order icons (those given
    /// shown), mood bar, coin pop and way out, as its manager's fields hold them.
    /// </summary>
    protected static T Customer<T>(GameObject parent, string name, float x, int tagNumber, int icons, int[] shown) where T : Component
    {
        GameObject go = Obj(name, parent);
        go.tag = "customer" + tagNumber;
        Img("Face", go);
        T c = go.AddComponent<T>();
        Set(c, "customerTag_number", tagNumber);
        Set(c, "order", Enumerable.Range(0, icons).Select(i => Img("Order" + i, go, shown.Contains(i)).gameObject).ToArray());
        Set(c, "moods", Enumerable.Range(0, 6).Select(i => new Sprite("mood" + i)).ToArray());
        Set(c, "moodtimer", Img("Mood", go));
        Set(c, "coins", Obj("CoinPop", go, false));
        Transform way = Obj(name + "Out", parent).transform;
        way.position = new Vector3(x, -500, 0);
        Set(c, "OutPosition", way);
        Box(go, x, -200);
        return c;
    }

    protected static Sounds MakeSounds(GameObject parent)
    {
        var s = Add<Sounds>("Sounds", parent);
        s.CookSound = Obj("CookSound", parent);
        s.Button = Sound("Button", parent);
        s.OrderDeliver = Sound("OrderDeliver", parent);
        s.Drag = Sound("Drag", parent);
        s.CharacterAppear = Sound("CharacterAppear", parent);
        s.Angry = Sound("Angry", parent);
        s.CoinsSounds = Sound("CoinsSounds", parent);
        return s;
    }

    protected static Sounds_Coffeeshop MakeCoffeeSounds(GameObject parent)
    {
        var s = Add<Sounds_Coffeeshop>("Sounds_Coffeeshop", parent);
        s.CookSound = Obj("CookSound", parent);
        s.OrderDeliver = Sound("OrderDeliver", parent);
        s.CoinsSounds = Sound("CoinsSounds", parent);
        s.blender = Sound("blender", parent);
        s.ovenSound = Sound("ovenSound", parent);
        s.DonutCook = Sound("DonutCook", parent);
        return s;
    }

    static GameObject Sound(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>A box that triggers on contact, at a place.</summary>
    protected static BoxCollider Box(GameObject go, float x, float y, float size = 10)
    {
        go.transform.position = new Vector3(x, y, 0);
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(size, size, 1);
        return box;
    }

    /// <summary>A button with a listener wired as the scene's inspector would.</summary>
    protected static Button Btn(string name, GameObject parent, UnityEngine.Events.UnityAction onClick = null)
    {
        Button b = Add<Button>(name, parent);
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>The store's shared popup: a panel whose first child holds the Buy button.</summary>
    protected static GameObject Popup(string name, GameObject parent)
    {
        GameObject popup = Obj(name, parent, false);
        GameObject panel = Obj("Panel", popup);
        Btn("Buy", panel);
        return popup;
    }

    protected static Button BuyButton(GameObject popup) => popup.transform.GetChild(0).Find("Buy").GetComponent<Button>();

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame();
    }
}
