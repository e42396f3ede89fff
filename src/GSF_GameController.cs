using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene's controller, on the object named "GSF_GameController". It shows the level being
/// played and holds the level-complete and level-failed panels.
/// </summary>
public class GSF_GameController : MonoBehaviour
{
    public Level_Data[] Levels;

    [Header("Panels")]
    public GameObject LevelCompletePanel;
    public GameObject LevelFailedPanel;
    public Image FailIcon;
    public Text FailReason;
    public GameOver[] GameOverInfo;

    [Header("Players")]
    public Player_Attributes[] Players;

    void Start()
    {
        GameManager gm = GameManager.Instance;
        gm.Customer_count = gm.Customer_Backcount = gm.Customer_count1 = gm.Customer_Backcount1 = 0;
        gm.Customer_SatisfyCount = gm.Customer_excitedCount = gm.WasteFood_Count = gm.WasteFood_Donut = 0;
        gm.BurgerTagNumber = gm.SandwichTagNumber = gm.DonutTagNumber = gm.CakeTagNumber = 0;
        gm.burgerBun_value = gm.sandwichBun_value = gm.plate_value1 = gm.plate_value2 = 0;
        gm.count_stove1 = gm.count_stove2 = gm.count_stove3 = gm.count_tray = 0;
        gm.count_sausageInPlate = gm.count_kababInPlate = gm.Donut_tray = 0;

        // CurrentLevel is 1-based.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].LevelObject.SetActive(i == gm.CurrentLevel - 1);
        }
        GA_TestLogEvents.Instance.GameAnalyticeEventStart("Level_" + gm.CurrentLevel);
    }
}
