/*
 * Runs the setup and the end-of-level check for a pizza level. On Start, the first instance
 * registers itself as the shared reference. Start also turns on the Script object, applies juicer
 * and grill upgrades to tagged images, and, if the game manager flagged an added customer,
 * replaces this level's customer counts once. IngrediantsUnlocked shows the ingredient objects for
 * unlocked grades and marks which burger_order combinations exist. Other scripts call levelCheck
 * after events. It passes or fails levels 1 to 40 from the game manager's customer counters, and
 * Clear resets every customer list and frees all positions before the result is reported.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class LevelManagerPizza : MonoBehaviour
{
    public int TotalCustomers;
    public int CustomerType1;
    public int CustomerType2;
    public int CustomerType3;
    public GameObject Script;
    public int TargetCoins;
    public GameObject[] Ingrediants;
    public bool Fries = true;
    public bool coke = true;
    public bool chicken;
    /// <summary>
    /// Set in Start only when empty, so the first LevelManagerPizza to start wins; Pizzamove calls
    /// levelCheck through it.
    /// </summary>
    public static LevelManagerPizza instance;
    public int LevelCoins;
    /// <summary>
    /// These flags only ever become true and persist across loop iterations, so a combination is
    /// marked once all of its parts have been seen.
    /// </summary>
    bool salad, tomato, onion, cheese;
    public bool[] sandwich_order = { true, false, false };
    /// <summary>
    /// IngrediantsUnlocked fills indices 1 to 14: 1 to 3 are single ingredients, the rest are
    /// combinations, and 13 needs all four. Index 0 is never written there.
    /// </summary>
    public bool[] burger_order = new bool[15];
    public GameObject AddCustomerBtn;
    public Text Rewards;


    private void Start()
    {

        if (instance == null)
        {
            instance = this;
        }
        Script.SetActive(true);
        JuicerUpgrade();
        GrillsUpgrade();
        // The override goes through instance, so it changes the registered manager, which may not
        // be this one. Clearing the flag afterwards makes it apply only once.
        if (GameManager.Instance.CustomerAdded)
        {
            instance.TotalCustomers = 3;
            instance.CustomerType1 = 3;
            instance.CustomerType2 = 0;
            instance.CustomerType3 = 0;


            GameManager.Instance.CustomerAdded = false;
        }
        
            if (GameManager.Instance.CurrentLevel >= 1 && GameManager.Instance.CurrentLevel <= 40)
            {
                // Keeps a copy of the saved coin total taken at level start.
                LevelCoins = SaveData.Instance.Coins;

            }
        
      
    }
    public void IngrediantsUnlocked()
    {
        // Starts at 1, so Grade[0] is never checked. Grade i maps to Ingrediants[i - 1], so
        // Ingrediants needs at least Grade.Count - 1 entries.
        for (int i = 1; i < SaveData.Instance.Grade.Count; i++)
        {
            if (SaveData.Instance.Grade[i].Unlocked == true)
            {
                Ingrediants[i - 1].SetActive(true);
                if (SaveData.Instance.Grade[i].Name == "white souce")
                {
                    Debug.Log("Achieved");
                }
                if (SaveData.Instance.Grade[i].Name == "Nuggets")
                {
                }
                if (SaveData.Instance.Grade[i].Name == "Salad")
                {
                    burger_order[14] = true;
                    salad = true;

                }
                if (SaveData.Instance.Grade[i].Name == "Tomatos")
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
                // The combination checks run after every unlocked grade, using the flags gathered
                // so far. For example, with Salad unlocked at grade 2 and Tomatos at grade 3, the
                // pass for i = 3 sees both flags and sets burger_order[4].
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
                    if (onion && cheese)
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
        // Starts at 1, skipping juice[0]. Each unlocked entry overwrites the sprite and
        // JuiceTimer, so the last unlocked entry in list order is the one that stays. An active
        // object tagged juicer must exist.
        for (int i = 1; i < SaveData.Instance.juice.Count; i++)
        {
            if (SaveData.Instance.juice[i].Unlocked)
            {
                GameObject.FindGameObjectWithTag("juicer").GetComponent<Image>().sprite = SaveData.Instance.juice[i].JuicerImage;
                juicer_workPizza.instance.JuiceTimer = SaveData.Instance.juice[i].efficiencyTime;

            }
        }
    }

    public void GrillsUpgrade()
    {
        // Unlike the juicer loop, this starts at 0. The last unlocked stove in list order sets the
        // kitchen sprite.
        for (int i = 0; i < SaveData.Instance.Stoved.Count; i++)
        {
            if (SaveData.Instance.Stoved[i].Unlocked)
            {
                GameObject.FindGameObjectWithTag("kitchen").GetComponent<Image>().sprite = SaveData.Instance.Stoved[i].GrillImage;

            }
        }
    }
    public void levelCheck()
    {
        if (GameManager.Instance.CurrentLevel >= 1 && GameManager.Instance.CurrentLevel <= 40)
        {
            // The level passes only when every customer was served and none went back. It fails as
            // soon as Customer_Backcount is above zero. Any other state leaves the level running.
            if (GameManager.Instance.Customer_count == TotalCustomers && GameManager.Instance.Customer_Backcount == 0)
            {
                Debug.Log("level pass customer");
                Clear(CustomerDataPizza.instance.Customer_OrderType1);
                Clear(CustomerDataPizza.instance.Customer_OrderType2);
                Clear(CustomerDataPizza.instance.Customer_OrderType3);
                // The reward is added to the saved coins and written to disk before TaskComplete
                // runs.
                SaveData.Instance.Coins += TargetCoins;
                GSF_SaveLoad.SaveProgress();
                GameManager.Instance.TaskComplete();
            }
            else if (GameManager.Instance.Customer_Backcount > 0)
            {
                Debug.Log("level failed customer");
                Clear(CustomerDataPizza.instance.Customer_OrderType1);
                Clear(CustomerDataPizza.instance.Customer_OrderType2);
                Clear(CustomerDataPizza.instance.Customer_OrderType3);
                GameManager.Instance.GameLoose(0);
            }
        }
      
    }
    public void Clear(List<GameObject> customers)
    {
        // Returns each customer to its stored position with coins hidden, a full mood timer and
        // the first mood sprite, then hands it to reset_customer with slot 0.
        for (int i = 0; i < customers.Count; i++)
        {
            customers[i].transform.position = customers[i].GetComponent<customer_managerPizza>().position;
            customers[i].GetComponent<customer_managerPizza>().coins.SetActive(false);
            customers[i].GetComponent<customer_managerPizza>().moodtimer.fillAmount = 1;
            customers[i].GetComponent<customer_managerPizza>().mood = false;
            customers[i].transform.GetChild(0).GetComponent<Image>().sprite = customers[i].GetComponent<customer_managerPizza>().moods[0];
            customer_handlingPizza.instance.reset_customer(customers[i], 0);
        }
        // reset_customer only frees slot 0, so every slot is cleared here.
        for (int i = 0; i < CustomerDataPizza.instance.PositionOccupied.Length; i++)
        {
            CustomerDataPizza.instance.PositionOccupied[i] = false;
        }
        Debug.Log("all cleared");
    }

}
