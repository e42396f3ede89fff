/*
 * Sets up a level from saved progress and decides when it ends. Start registers the singleton,
 * unlocks ingredients and fills sandwich_order and burger_order from SaveData, applies juicer and
 * grill upgrades, and records grill levels and starting coins for later levels. levelCheck
 * compares GameManager's customer, back and waste counts against the current level's rule and ends
 * the level with TaskComplete or GameLoose. Before either call it sends customers back through
 * Clear.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public int TotalCustomers;
    public int CustomerType1 ;
    public int CustomerType2 ;
    public int CustomerType3 ;
    public GameObject Script;
    public int TargetCoins;

    public GameObject[] Ingrediants;

    public bool Fries = true;
    public bool coke = true;
    /// <summary>
    /// Index 0 starts true and is never changed here; 1 and 2 follow the Ketchap and White Sauce
    /// unlocks and match the sandwich tag numbers in Ingrediants_Upgrade.
    /// </summary>
    public bool[] sandwich_order = {true,false,false};
    /// <summary>
    /// Indexed by BurgerTagNumber: 1 to 3 and 14 are single toppings, 4 to 12 pairs and triples,
    /// and 13 all four; index 0 is never set here.
    /// </summary>
    public bool[] burger_order = new bool[15];
    public bool chicken;

    public static LevelManager instance;

    public int LevelCoins;
    /// <summary>
    /// These accumulate across the IngrediantsUnlocked loop so combinations can be enabled once all
    /// their toppings have been seen.
    /// </summary>
    bool salad;
    bool tomato;
    bool onion;
    bool cheese;
    public GameObject AddCustomerBtn;

    public GameObject[] KabablockSprite;
    public GameObject[] ChickenlockSprite;
    public Text Rewards;
    // Use this for initialization
    void Start () {
        if (instance == null)
        {
            //Here we save our singleton instance
            instance = this;
        }
        Script.SetActive(true);
        IngrediantsUnlocked();
        JuicerUpgrade();
        GrillsUpgrade();
        // CustomerAdded is one-shot: it replaces the inspector's customer counts with three type-1
        // customers for this load and is then cleared, so the next load uses its own counts.
        if (GameManager.Instance.CustomerAdded)
        {
            instance.TotalCustomers = 3;
            instance.CustomerType1 = 3;
            instance.CustomerType2 = 0;
            instance.CustomerType3 = 0;
            GameManager.Instance.CustomerAdded = false;
        }
        // Level 3 and above unlock the kabab grill and level 5 and above the chicken grill. Each
        // stores the current level on the first grill of that type before
        // DemoButton.UnlockedGrillValues recomputes its value with the matching lock sprites.
        if (GameManager.Instance.CurrentLevel >= 3)
        {
            SaveData.Instance.grillStoves[0].grillTypes[0].grills[0].Level_Index = GameManager.Instance.CurrentLevel;
            DemoButton.instance.KababGrillvalue = DemoButton.instance.UnlockedGrillValues(0,0,KabablockSprite);
        }
        if(GameManager.Instance.CurrentLevel >= 5)
        {
            SaveData.Instance.grillStoves[0].grillTypes[2].grills[0].Level_Index = GameManager.Instance.CurrentLevel;
            DemoButton.instance.ChickenGrillvalue = DemoButton.instance.UnlockedGrillValues(0, 2, ChickenlockSprite);
        }
        // Coins at the start of levels 16 to 19 are kept so levelCheck can count only what this
        // level earned.
        if(GameManager.Instance.CurrentLevel >= 16 && GameManager.Instance.CurrentLevel <= 19)
        {
            LevelCoins = SaveData.Instance.Coins;
        }
    }

    public void IngrediantsUnlocked()
    {
        // Starts at 1, so Grade[0] is never checked, and maps grade i to Ingrediants[i - 1];
        // Ingrediants therefore needs at least Grade.Count - 1 entries. Names are matched exactly,
        // including their spelling.
        for (int i = 1; i < SaveData.Instance.Grade.Count; i++)
        {
            if (SaveData.Instance.Grade[i].Unlocked)
            {
                
                Ingrediants[i - 1].SetActive(true);
                if (SaveData.Instance.Grade[i].Name == "Ketchap")
                {
                    sandwich_order[1] = true;
                }
                if (SaveData.Instance.Grade[i].Name == "White Sauce")
                {
                    sandwich_order[2] = true;
                }
                if (SaveData.Instance.Grade[i].Name == "Salad")
                {
                    burger_order[14] = true;
                    salad = true;
                }
                if(SaveData.Instance.Grade[i].Name == "Tomatos")
                {
                    burger_order[1] = true;
                    tomato = true;
                }
                if (SaveData.Instance.Grade[i].Name == "Onion")
                {
                    burger_order[2] = true;
                    onion = true;
                }
                if (SaveData.Instance.Grade[i].Name == "Cheese")
                {
                    burger_order[3] = true;
                    cheese = true;
                }
                // The combination checks run after every unlocked grade, so the order of grades
                // does not matter. Example: salad and cheese unlocked set 14 and 3, then 7 on
                // whichever of the two comes later; adding tomato also sets 1, 4, 6 and 10.
                if (salad)
                {
                    if (tomato)
                    {
                        burger_order[4] = true;
                    }
                    if (onion)
                    {
                        burger_order[5] = true;
                    }
                    if (cheese)
                    {
                        burger_order[7] = true;
                    }
                    if (onion && cheese)
                    {
                        burger_order[9] = true;
                    }
                    if (tomato && cheese)
                    {
                        burger_order[10] = true;
                    }
                    if (tomato && onion)
                    {
                        burger_order[11] = true;
                    }
                }
                if (tomato)
                {
                    if (onion)
                    {
                        burger_order[8] = true;
                    }
                    if (cheese)
                    {
                        burger_order[6] = true;
                    }
                    if (onion && cheese )
                    {
                        burger_order[12] = true;
                    }
                }
                if (salad && tomato && onion && cheese)
                {
                    burger_order[13] = true;
                }

            }
        }
    }

    public void JuicerUpgrade()
    {
        // Starts at 1 and every unlocked entry overwrites the last, so the highest unlocked juicer
        // sets the sprite and JuiceTimer; with none unlocked past index 0 the scene's juicer stays
        // as it is.
        for (int i = 1; i < SaveData.Instance.juice.Count; i++)
        {
            if (SaveData.Instance.juice[i].Unlocked)
            {
                GameObject.FindGameObjectWithTag("juicer").GetComponent<Image>().sprite = SaveData.Instance.juice[i].JuicerImage;
                GameObject.FindGameObjectWithTag("juicer").GetComponent<Image>().SetNativeSize();
                juicer_work.instance.JuiceTimer = SaveData.Instance.juice[i].efficiencyTime;
            }
        }
    }

    public void GrillsUpgrade()
    {
        // Same last-wins rule from index 0: the highest unlocked stove's image goes on the object
        // tagged kitchen.
        for (int i = 0; i < SaveData.Instance.Stoved.Count; i++)
        {
            if (SaveData.Instance.Stoved[i].Unlocked)
            {
                GameObject.FindGameObjectWithTag("kitchen").GetComponent<Image>().sprite = SaveData.Instance.Stoved[i].GrillImage;
            }
        }
    }

    public void levelCheck ()
    {
        // Levels 1 and 2 add TargetCoins to SaveData before saving; StopAllCoroutines stops only
        // coroutines on this component.
        if (GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 2)
        {
            if (GameManager.Instance.Customer_count == TotalCustomers && GameManager.Instance.Customer_Backcount == 0)
            {
                StopAllCoroutines();
                Clear(CustomerData.instance.Customer_OrderType1);
                Clear(CustomerData.instance.Customer_OrderType2);
                Debug.Log("all customers went happy" + GameManager.Instance.CurrentLevel);
                SaveData.Instance.Coins += TargetCoins;
                GSF_SaveLoad.SaveProgress();
                GameManager.Instance.TaskComplete();
            }
        }
        // Runs for every level: any nonzero Customer_Backcount fails the level, whatever its
        // number, in addition to the group checks below.
        if ( GameManager.Instance.Customer_Backcount > 0)
        {
            Debug.Log("level failed customer");
            Clear(CustomerData.instance.Customer_OrderType1);
            Clear(CustomerData.instance.Customer_OrderType2);
            Clear(CustomerData.instance.Customer_OrderType3);
            GameManager.Instance.GameLoose(0);
        }

        // These levels pass when Customer_count reaches TotalCustomers with Customer_Backcount at
        // 0, with no coin reward added here.
        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel ==4 ||
            GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 ||
            GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 ||
            GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 20)
        {
            if (GameManager.Instance.Customer_count == TotalCustomers && GameManager.Instance.Customer_Backcount == 0)
            {
                Debug.Log("level pass customer");
                Clear(CustomerData.instance.Customer_OrderType1);
                Clear(CustomerData.instance.Customer_OrderType2);
                Clear(CustomerData.instance.Customer_OrderType3);
                GSF_SaveLoad.SaveProgress();
                GameManager.Instance.TaskComplete();
            }
            else if ( GameManager.Instance.Customer_Backcount > 0)
            {
                Debug.Log("level failed customer");
                Clear(CustomerData.instance.Customer_OrderType1);
                Clear(CustomerData.instance.Customer_OrderType2);
                Clear(CustomerData.instance.Customer_OrderType3);
                GameManager.Instance.GameLoose(0);
            }
        }

        // These levels judge wasted food instead: they pass once Customer_count reaches
        // TotalCustomers with WasteFood_Count at 0 and fail on any waste; Customer_Backcount is
        // still checked above.
        if (GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 7 ||
            GameManager.Instance.CurrentLevel == 10 || GameManager.Instance.CurrentLevel == 12 ||
            GameManager.Instance.CurrentLevel == 13 || GameManager.Instance.CurrentLevel ==14)
        {
            if (GameManager.Instance.Customer_count == TotalCustomers && GameManager.Instance.WasteFood_Count == 0)
            {
                Debug.Log("level pass customer");
                Clear(CustomerData.instance.Customer_OrderType1);
                Clear(CustomerData.instance.Customer_OrderType2);
                Clear(CustomerData.instance.Customer_OrderType3);
                GSF_SaveLoad.SaveProgress();
                GameManager.Instance.TaskComplete();
            }
            else if (GameManager.Instance.WasteFood_Count > 0)
            {
                Debug.Log("level failed customer");
                Clear(CustomerData.instance.Customer_OrderType1);
                Clear(CustomerData.instance.Customer_OrderType2);
                Clear(CustomerData.instance.Customer_OrderType3);
                GameManager.Instance.GameLoose(0);
            }
        }

        // Coin-target levels. earned counts only this attempt's coins, measured from the
        // LevelCoins kept in Start. Example: LevelCoins 200, Coins 350 and TargetCoins 120 give
        // earned 150, which passes.
        if (GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 18 || GameManager.Instance.CurrentLevel == 19)
        {
            int earned = SaveData.Instance.Coins -LevelCoins;
            if (GameManager.Instance.Customer_count == TotalCustomers && GameManager.Instance.Customer_Backcount == 0)
            {
                Debug.Log("level" + earned + ": "+ GameManager.Instance.PrevCoins);
                
                // PrevCoins is compared on its own, not added to earned; it holds what failed
                // attempts banked and is zeroed on a pass.
                if (earned >= TargetCoins || GameManager.Instance.PrevCoins >= TargetCoins)
                {
                    Debug.Log("level complete");
                    Clear(CustomerData.instance.Customer_OrderType1);
                    Clear(CustomerData.instance.Customer_OrderType2);
                    GameManager.Instance.PrevCoins = 0;
                    GSF_SaveLoad.SaveProgress();
                    GameManager.Instance.TaskComplete();
               
                }

            }
            else if (GameManager.Instance.Customer_Backcount > 0)
            {
                Debug.Log("level failed customer");
                Clear(CustomerData.instance.Customer_OrderType1);
                Clear(CustomerData.instance.Customer_OrderType2);
                Clear(CustomerData.instance.Customer_OrderType3);
                GSF_SaveLoad.SaveProgress();
                GameManager.Instance.GameLoose(0);
                // A failed attempt shows AddCustomerBtn and adds this attempt's earned coins to
                // PrevCoins, which the pass check above reads on a later attempt.
                AddCustomerBtn.SetActive(true);
                GameManager.Instance.PrevCoins = GameManager.Instance.PrevCoins + earned;
            }
        }
    }

    /// <summary>
    /// Returns each customer to the position stored on its customer_manage, hides its coins,
    /// refills the mood timer and shows the first mood sprite, then hands it to
    /// customer_handling.reset_customer. Afterwards every slot in PositionOccupied is freed, even
    /// when the list is empty.
    /// </summary>
    public void Clear(List<GameObject> customers)
    {
        for (int i = 0; i < customers.Count; i++)
        {
            customers[i].transform.position = customers[i].GetComponent<customer_manage>().position;
            customers[i].GetComponent<customer_manage>().coins.SetActive(false);
            customers[i].GetComponent<customer_manage>().moodtimer.fillAmount = 1;
            customers[i].GetComponent<customer_manage>().mood = false;
            customers[i].transform.GetChild(0).GetComponent<Image>().sprite = customers[i].GetComponent<customer_manage>().moods[0];

            customer_handling.instance.reset_customer(customers[i], 0);
        }
        for (int i = 0; i < CustomerData.instance.PositionOccupied.Length; i++)
        {
            CustomerData.instance.PositionOccupied[i] = false;
        }
        Debug.Log("all cleared");
    }
}
