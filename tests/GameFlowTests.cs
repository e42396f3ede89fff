/*
 * These tests drive the game through the GameTest helpers. Each one starts a GameManager on an
 * empty save folder and builds scene objects under an inactive root. It then switches the root on,
 * steps frames or clicks through EngineHost, and checks SaveData, the manager's fields, the
 * panels, the time scale and the recorded analytics events. One test restarts the engine on the
 * same folder to prove a purchase reached disk. The last test writes a copy block and decodes it
 * with DeflateStream.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GameAnalyticsSDK;
using Unity.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameFlowTests : GameTest
{
    [Fact]
    public void FirstStartOnAnEmptyFolderGivesANewRecord()
    {
        GameManager gm = StartGame();

        Assert.True(gm.Initialized);
        Assert.Same(gm, GameManager.Instance);
        Assert.Equal(5, SaveData.Instance.Coins);
        Assert.Equal(3, SaveData.Instance.Gems);
        Assert.Equal(1, gm.burger_lvl);
        Assert.NotNull(SaveData.Instance.Grade);
        Assert.Empty(SaveData.Instance.Stoved);
        // The stamp is stored as a string, so it is parsed back and allowed a minute of slack.
        Assert.True(DateTime.Now - DateTime.Parse(gm.EnergyTime) < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void ASecondGameManagerDestroysItself()
    {
        GameManager first = StartGame();
        GameObject second = new GameObject("GameManager");
        second.AddComponent<GameManager>();
        // One frame lets the second manager's startup run after the first one already holds
        // Instance.
        EngineHost.Frame();

        Assert.Same(first, GameManager.Instance);
        // UnityEngine.Object converts to false once it has been destroyed, so this checks that the
        // duplicate removed itself.
        Assert.False(second);
    }

    [Fact]
    public void APurchaseSurvivesANewStart()
    {
        StartGame();
        SaveData.Instance.Coins = 100;
        GameObject root = Root();
        var shop = Add<Upgrade>("Upgrade", root);
        shop.buyPopup = Popup("BuyPopup", root);
        shop.NoCoinsPopup = Obj("NoCoins", root, false);
        shop.purchaseSuccessPopup = Obj("Success", root, false);
        Button glassButton = Btn("GlassBuy", root);
        // Glass costs 40, so the 100 coins set above drop to the 60 asserted after the restart.
        shop.Generic = new System.Collections.Generic.List<UpGrades> { new UpGrades { Name = "Glass", Coin_Price = 40, buyBtn = glassButton } };
        root.SetActive(true);
        EngineHost.Click(glassButton);
        // The item's own button is clicked first, then the Buy button inside the shared popup.
        EngineHost.Click(BuyButton(shop.buyPopup));

        EngineHost.Reset();
        // This points the data path back at the same folder, so the fresh start reads the file the
        // purchase wrote.
        Environment.SetEnvironmentVariable(Application.DataPathVariable, Folder);
        StartGame();

        Assert.Equal(60, SaveData.Instance.Coins);
        Assert.True(SaveData.Instance.Grade.Single().Unlocked);
    }

    [Fact]
    public void ALevelStartShowsOnlyTheCurrentLevelAndZeroesTheCounters()
    {
        GameManager gm = StartGame(level: 2);
        gm.Customer_count = 4;
        gm.WasteFood_Count = 2;
        gm.DonutTagNumber = 1;
        GameObject root = Root();
        GameObject[] levels = Objs("Level", 3, root, active: false);
        Controller(root, levels);
        root.SetActive(true);
        EngineHost.Frame();

        // Level 2 maps to index 1 of the three objects, which are named Level0 to Level2.
        Assert.Equal(new[] { false, true, false }, levels.Select(l => l.activeSelf));
        // The sum checks all three counters at once after they were set to nonzero values.
        Assert.Equal(0, gm.Customer_count + gm.WasteFood_Count + gm.DonutTagNumber);
        Assert.Equal((GAProgressionStatus.Start, "Level_2"), GameAnalytics.Events.Single());
    }

    [Fact]
    public void TaskCompleteShowsThePanelPausesAndRecordsTheNextLevel()
    {
        GameManager gm = StartGame(level: 1);
        GameObject root = Root();
        GameObject level = Obj("Level1", root, false);
        level.AddComponent<LevelManager>().Script = Obj("Script", level);
        GSF_GameController c = Controller(root, level);
        root.SetActive(true);
        EngineHost.Frame();

        gm.TaskComplete();

        Assert.True(c.LevelCompletePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The next level number, 2, is written to fish and burger_lvl, while pizza_lvl stays 1.
        Assert.Equal(2, SaveData.Instance.fish);
        Assert.Equal(2, gm.burger_lvl);
        Assert.Equal(1, SaveData.Instance.pizza_lvl);
        // Reading the raw file proves TaskComplete also saved to disk, not just in memory.
        Assert.Contains("\"fish\":2", File.ReadAllText(Path.Combine(Folder, "SaveData.json")));
        Assert.Equal((GAProgressionStatus.Complete, "Level_1"), GameAnalytics.Events.Last());
    }

    [Fact]
    public void GameLooseShowsTheReasonAndPauses()
    {
        GameManager gm = StartGame();
        GameObject root = Root();
        GSF_GameController c = Controller(root, Obj("Level1", root, false));
        root.SetActive(true);
        EngineHost.Frame();

        gm.GameLoose(1);
        // Reason 1 picks the second GameOverInfo entry, burnt and "Food was wasted". Calling it
        // twice must still leave only the failed panel showing.
        gm.GameLoose(1);

        Assert.True(c.LevelFailedPanel.activeSelf);
        Assert.False(c.LevelCompletePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Food was wasted", c.FailReason.text);
        Assert.Equal("burnt", c.FailIcon.sprite.name);
    }

    [Fact]
    public void SaveEnergyStampsNowAndSaves()
    {
        GameManager gm = StartGame();
        gm.Energy = 4;
        // Moving the stamp three hours back makes the restamp observable.
        gm.EnergyTime = DateTime.Now.AddHours(-3).ToString();

        gm.SaveEnergy();

        Assert.True(DateTime.Now - DateTime.Parse(gm.EnergyTime) < TimeSpan.FromMinutes(1));
        Assert.Equal(gm.EnergyTime, SaveData.Instance.EnergyDownTime);
        // Reloading from disk shows the Energy of 4 was written, not only kept in memory.
        GSF_SaveLoad.LoadProgress();
        Assert.Equal(4, SaveData.Instance.Energy);
    }

    [Fact]
    public void ACopyEncoderBlockReadsBackThroughDeflateStream()
    {
        // The cast wraps at 256, so i = 37 gives 259, which becomes 3.
        byte[] data = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
        var input = new DeflateInput { Buffer = data, StartIndex = 0, Count = data.Length };
        byte[] block = new byte[1024];
        var output = new OutputBuffer();
        output.UpdateBuffer(block);

        new CopyEncoder().GetBlock(input, output, true);

        // A Count of 0 means the encoder consumed all 300 bytes.
        Assert.Equal(0, input.Count);
        // Only the BytesWritten prefix of the 1024-byte buffer is handed to the decoder.
        using var reader = new DeflateStream(new MemoryStream(block, 0, output.BytesWritten), CompressionMode.Decompress);
        var result = new MemoryStream();
        reader.CopyTo(result);
        Assert.Equal(data, result.ToArray());
    }
}
