/*
 * Tests the tutorial components by building GameObject trees under Root(), filling their fields
 * either directly or through reflection by field name, and then activating the tree. Time is
 * advanced with EngineHost.Frame or EngineHost.Run, and the tests then check hint text, active
 * flags and whether buttons are enabled. In most tests the parent is activated only after every
 * field is set, so the components start with their references already in place. The current level
 * comes from StartGame, GameManager fields or SaveData.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    /// <summary>
    /// Finds every type in GameManager's assembly whose name starts with "HandTutorial" and makes
    /// one theory case per name, so a new class with that prefix is picked up without editing the
    /// test.
    /// </summary>
    public static IEnumerable<object[]> Hands() =>
        typeof(GameManager).Assembly.GetTypes().Where(t => t.Name.StartsWith("HandTutorial")).Select(t => new object[] { t.Name });

    [Theory]
    [MemberData(nameof(Hands))]
    public void AHandShowsAndPlaysAfterItsWait(string hand)
    {
        GameObject go = Obj(hand, Root());
        // The image starts disabled, so seeing it enabled can only come from the component under
        // test.
        Image image = go.AddComponent<Image>();
        image.enabled = false;
        Animator animator = go.AddComponent<Animator>();
        // The hand component is added after the Image and Animator, so both already exist when it
        // starts.
        go.AddComponent(typeof(GameManager).Assembly.GetType(hand));
        go.transform.parent.gameObject.SetActive(true);
        bool shown = false;

        // Runs 70 single frames and ORs the image state into shown on each one, so an image that
        // is enabled for only a few frames still counts.
        for (int i = 0; i < 70; i++)
        {
            EngineHost.Frame(1);
            shown |= image.enabled;
        }

        Assert.True(shown);
        Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName(null));
        // Hands in this list are expected to be hidden again by the end. For example,
        // "HandTutorial3" is timed, so the image must end disabled, while "HandTutorial" with no
        // number is not timed and must end enabled.
        bool timed = new[] { 3, 9, 13, 14, 15, 16, 17, 18, 19, 20, 21 }.Any(n => hand == "HandTutorial" + n);
        Assert.Equal(!timed, image.enabled);
    }

    [Theory]
    [InlineData(typeof(check), 2, "Wait to Cook")]
    [InlineData(typeof(check1), 3, "Drag Cheese")]
    [InlineData(typeof(check2), 9, "Drag Shake")]
    public void HintsFollowTheStepInViewOnTheFirstLevel(Type hints, int step, string text)
    {
        StartGame(level: 1);
        GameObject root = Root();
        // The component type comes from the test case, so its fields t, Data, Panel and chef are
        // set by name through reflection.
        Component hint = Obj("Hints", root).AddComponent(hints);
        // Ten inactive steps, with only the case's step switched on, so the hint shown depends on
        // which step is active.
        GameObject[] steps = Objs("Step", 10, root, active: false);
        steps[step].SetActive(true);
        hints.GetField("t").SetValue(hint, steps);
        hints.GetField("Data").SetValue(hint, Add<Text>("Hint", root));
        hints.GetField("Panel").SetValue(hint, Obj("Panel", root, false));
        hints.GetField("chef").SetValue(hint, Obj("Chef", root, false));
        root.SetActive(true);
        EngineHost.Frame();

        Assert.Equal(text, root.transform.Find("Hint").GetComponent<Text>().text);
        Assert.True(root.transform.Find("Panel").gameObject.activeSelf);
        // Only check gets a second phase: after 4 seconds its hint changes, and it then follows
        // the active step when step 3 replaces step 2.
        if (hints == typeof(check))
        {
            EngineHost.Run(4);
            Assert.Equal("Click on Sasuages", root.transform.Find("Hint").GetComponent<Text>().text);
            // The next step's hint stays once the wait is over.
            steps[step].SetActive(false);
            steps[3].SetActive(true);
            EngineHost.Run(0.5f);
            Assert.Equal("Drag Bun", root.transform.Find("Hint").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void InstructionsChangeOnlyOnTheFirstLevel()
    {
        // The game starts on level 2 and then switches to level 1 on the same GameManager, so the
        // same call is expected to leave the text empty first and to set it second.
        GameManager gm = StartGame(level: 2);
        var instruction = Add<TutorialInstruction>("Instruction");
        instruction.Data = Add<Text>("Text");

        instruction.ChangeText("Drag Bun");
        Assert.Equal("", instruction.Data.text);
        gm.CurrentLevel = 1;
        instruction.ChangeText("Drag Bun");
        Assert.Equal("Drag Bun", instruction.Data.text);
    }

    [Theory]
    [InlineData(typeof(Challange), 4, 1)]
    [InlineData(typeof(Challange), 40, 2)]
    [InlineData(typeof(Challange1), 12, 1)]
    [InlineData(typeof(Challange1), 11, 2)]
    [InlineData(typeof(Challange2), 5, 3)]
    [InlineData(typeof(Challange2), 16, 4)]
    public void ChallengesShowTheLevelsInstruction(Type challenge, int level, int shown)
    {
        // Each case pairs a challenge type and a level with the index of the instruction that
        // should appear. For example, Challange on level 4 shows "instruction 1" and on level 40
        // shows "instruction 2".
        StartGame(level);
        GameObject root = Root();
        Component c = Obj("Challenge", root).AddComponent(challenge);
        GameObject panel = Obj("Panel", root, false);
        Text data = Add<Text>("Data", root);
        // The field name is spelled exactly as the component declares it, because reflection looks
        // it up by that string.
        challenge.GetField("Isntruction_panel").SetValue(c, panel);
        challenge.GetField("Data").SetValue(c, data);
        challenge.GetField("instruction").SetValue(c, Enumerable.Range(0, 5).Select(i => "instruction " + i).ToArray());
        root.SetActive(true);
        EngineHost.Frame();

        Assert.True(panel.activeSelf);
        Assert.Equal("instruction " + shown, data.text);
    }

    [Fact]
    public void FirstLevelPanelsAndButtonsFollowTheLevel()
    {
        // On level 2, the first-level tutorial should hide its panel, leave the first item's
        // button disabled and enable the other three.
        StartGame(level: 2);
        GameObject root = Root();
        var basics = Add<Basics>("Basics", root);
        basics.Panel_Basics = Obj("BasicsPanel", root, false);
        var test = Add<TestTutorial>("Test", root);
        test.Items_btn = Enumerable.Range(0, 4).Select(i => { Button b = Btn("Item" + i, root); b.enabled = false; return b.gameObject; }).ToArray();
        var click = Add<ClickButtonWork>("Click", root);
        click.t1 = Obj("T1", root);
        click.t2 = Obj("T2", root, false);
        root.SetActive(true);
        EngineHost.Frame();
        // Gone is called after the first frame and is expected to hide t1 and show t2.
        click.Gone();

        Assert.False(basics.Panel_Basics.activeSelf);
        Assert.Equal(new[] { false, true, true, true }, test.Items_btn.Select(b => b.GetComponent<Button>().enabled));
        Assert.False(click.t1.activeSelf);
        Assert.True(click.t2.activeSelf);
    }

    [Fact]
    public void TheMenuTutorialRunsWhileTheBurgerKitchenIsNew()
    {
        StartGame();
        // The kitchen value is set before the root is activated, so the menu tutorial components
        // see it on their first frame.
        SaveData.Instance.kitchen = 2;
        GameObject root = Root();
        var store = Add<check3>("StoreTutorial", root);
        store.t = Objs("Step", 6, root, active: false);
        // With step 3 active, the store tutorial is expected to show the "Store Button" hint and
        // open p2 and box2.
        store.t[3].SetActive(true);
        store.Data = Add<Text>("Hint", root);
        store.Panel = Obj("Panel", root, false);
        store.chef = Obj("Chef", root, false);
        store.p2 = Obj("P2", root, false);
        store.box2 = Obj("Box2", root, false);
        store.p3 = Obj("P3", root, false);
        store.box3 = Obj("Box3", root, false);
        var screen = Add<ScreenButtonWork>("Screen", root);
        screen.Items = Objs("Item", 6, root, active: false);
        screen.Screen = Objs("Screen", 2, root, active: false);
        // The screen shares its panel and chef with the store tutorial, so the check on
        // screen.panel below also covers the store's panel.
        screen.panel = store.Panel;
        screen.chef = store.chef;
        screen.btn = new[] { Kitchen("Kitchen", root) };
        var self = Add<LevelActiveSelf>("Sequence", root);
        self.Items = Objs("Shown", 6, root, active: false);
        self.btn = new[] { Kitchen("Play", root) };
        self.Panel = Obj("SequencePanel", root);
        self.chef = Obj("SequenceChef", root);
        root.SetActive(true);
        EngineHost.Frame();

        Assert.True(store.Panel.activeSelf && store.chef.activeSelf && store.p2.activeSelf && store.box2.activeSelf);
        Assert.Equal("Store Button", store.Data.text);
        store.CheckLevel();
        Assert.False(store.p2.activeSelf || store.box2.activeSelf);

        Assert.True(screen.Items[0].activeSelf && screen.Screen.All(s => s.activeSelf));
        // The step methods are called in order; after _t2, item 2 is shown and item 1 is hidden,
        // and after _t6 both the last item and the panel are gone.
        screen._t1();
        screen._t2();
        Assert.True(screen.Items[2].activeSelf && !screen.Items[1].activeSelf);
        screen._t3(); screen._t4(); screen._t5(); screen._t6();
        Assert.False(screen.Items[5].activeSelf || screen.panel.activeSelf);
        Assert.True(screen.btn[0].GetComponent<Button>().enabled);

        Assert.True(self.Items[0].activeSelf);
        // Six seconds move the sequence on by one item while its button stays disabled. A further
        // 22 seconds finish it, hiding the panel and the last item and enabling the button.
        EngineHost.Run(6);
        Assert.True(self.Items[1].activeSelf && !self.Items[0].activeSelf);
        Assert.False(self.btn[0].GetComponent<Button>().enabled);
        EngineHost.Run(22);
        Assert.False(self.Panel.activeSelf || self.Items[5].activeSelf);
        Assert.True(self.btn[0].GetComponent<Button>().enabled);
    }

    [Fact]
    public void LaterVisitsSkipTheMenuTutorial()
    {
        GameManager gm = StartGame();
        // A burger_lvl of 2 stands for a later visit, so every component should enable its button
        // at once and show no tutorial items or screens.
        gm.burger_lvl = 2;
        GameObject root = Root();
        var eight = Add<Eight>("Eight", root);
        eight.btn = new[] { Kitchen("A", root) };
        var six = Add<sixx>("Six", root);
        six.btn = new[] { Kitchen("B", root) };
        var self = Add<LevelActiveSelf>("Sequence", root);
        self.Items = Objs("Shown", 6, root, active: false);
        self.btn = new[] { Kitchen("C", root) };
        var screen = Add<ScreenButtonWork>("Screen", root);
        screen.Items = Objs("Item", 6, root);
        screen.Screen = Objs("Screen", 2, root);
        root.SetActive(true);
        EngineHost.Frame();

        Assert.True(eight.btn[0].GetComponent<Button>().enabled && six.btn[0].GetComponent<Button>().enabled && self.btn[0].GetComponent<Button>().enabled);
        Assert.False(self.Items[0].activeSelf || screen.Items[0].activeSelf || screen.Screen[0].activeSelf);

        // With the level set back to 1, the test checks that _Gone hides Eight's own step and
        // panel and re-enables its button.
        gm.burger_lvl = 1;
        eight.t8 = Obj("T8", root);
        eight.Panel = Obj("EightPanel", root);
        eight.Chef = Obj("EightChef", root);
        eight.btn[0].GetComponent<Button>().enabled = false;
        eight._Gone();
        Assert.False(eight.t8.activeSelf || eight.Panel.activeSelf);
        Assert.True(eight.btn[0].GetComponent<Button>().enabled);
    }

    /// <summary>
    /// Creates a button that starts disabled, so a test can tell whether a tutorial component
    /// enabled it.
    /// </summary>
    static GameObject Kitchen(string name, GameObject parent)
    {
        Button b = Btn(name, parent);
        b.enabled = false;
        return b.gameObject;
    }
}
