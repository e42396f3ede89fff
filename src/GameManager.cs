using UnityEngine;

/// <summary>
/// Persistent singleton of the first scene. It loads the save, holds the level being played with
/// its counters, and ends a level won or lost.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public bool Initialized;

    [Header("Progress")]
    public int CurrentLevel = 1;
    public int burger_lvl;
    public bool CustomerAdded;
    public int PrevCoins;
    public int Energy;
    public string EnergyTime;

    [Header("Level Counters")]
    public int Customer_count;
    public int Customer_Backcount;
    public int Customer_count1;
    public int Customer_Backcount1;
    public int Customer_SatisfyCount;
    public int Customer_excitedCount;
    public int WasteFood_Count;
    public int WasteFood_Donut;
    public int BurgerTagNumber;
    public int SandwichTagNumber;
    public int DonutTagNumber;
    public int CakeTagNumber;
    public int burgerBun_value;
    public int sandwichBun_value;
    public int plate_value1;
    public int plate_value2;
    public int count_stove1;
    public int count_stove2;
    public int count_stove3;
    public int count_tray;
    public int count_sausageInPlate;
    public int count_kababInPlate;
    public int Donut_tray;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        GSF_SaveLoad.LoadProgress();
        burger_lvl = SaveData.Instance.fish;
        Energy = SaveData.Instance.Energy;
        // EnergyNewRefill parses this, so a record that never stored a time starts counting now.
        EnergyTime = string.IsNullOrEmpty(SaveData.Instance.EnergyDownTime) ? System.DateTime.Now.ToString() : SaveData.Instance.EnergyDownTime;
        Initialized = true;
    }

    GSF_GameController Controller
    {
        get { return GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>(); }
    }

    /// <summary>
    /// Shows the level-complete panel and raises the level counter of the level's kitchen to the
    /// next level.
    /// </summary>
    public void TaskComplete()
    {
        PauseTimer();
        GSF_GameController controller = Controller;
        controller.LevelCompletePanel.SetActive(true);
        GameObject level = controller.Levels[CurrentLevel - 1].LevelObject;
        if (level.GetComponent<LevelManager>())
        {
            SaveData.Instance.fish = System.Math.Max(SaveData.Instance.fish, CurrentLevel + 1);
            burger_lvl = SaveData.Instance.fish;
        }
        if (level.GetComponent<LevelManagerPizza>())
        {
            SaveData.Instance.pizza_lvl = System.Math.Max(SaveData.Instance.pizza_lvl, CurrentLevel + 1);
        }
        if (level.GetComponent<LevelManager_Coffee>())
        {
            SaveData.Instance.coffe_lvl = System.Math.Max(SaveData.Instance.coffe_lvl, CurrentLevel + 1);
        }
        GSF_SaveLoad.SaveProgress();
        GA_TestLogEvents.Instance.GameAnalyticeEventEnd("Level_" + CurrentLevel);
    }

    /// <summary>
    /// Shows the level-failed panel with the icon and reason of GameOver entry index.
    /// </summary>
    public void GameLoose(int index)
    {
        PauseTimer();
        GSF_GameController controller = Controller;
        controller.LevelFailedPanel.SetActive(true);
        controller.FailIcon.sprite = controller.GameOverInfo[index].Icon;
        controller.FailReason.text = controller.GameOverInfo[index].Reason;
    }

    public void PauseTimer()
    {
        Time.timeScale = 0;
    }

    public void ResumeTimer()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// Shows player index, hides the others, and turns its controls on or off.
    /// </summary>
    public void SwitchPlayer(int index, bool controls)
    {
        Player_Attributes[] players = Controller.Players;
        for (int i = 0; i < players.Length; i++)
        {
            players[i].PlayerObject.SetActive(i == index);
        }
        players[index].PlayerControls.interactable = controls;
    }

    public void SaveEnergy()
    {
        SaveData.Instance.Energy = Energy;
        EnergyTime = System.DateTime.Now.ToString();
        SaveData.Instance.EnergyDownTime = EnergyTime;
        GSF_SaveLoad.SaveProgress();
    }
}
