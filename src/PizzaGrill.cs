/*
 * Runs a stove shop. On Awake it either seeds the saved stove list from the inspector list
 * New_Stoved or copies the saved state back onto it. UpdateStore then wires each locked entry's
 * buy button to a shared confirmation popup whose Buy button calls BuyItem for that entry. BuyItem
 * checks coins and gems against the entry's prices, unlocks the entry or shows the matching
 * shortfall popup, then writes the balances and list back to SaveData before saving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PizzaGrill : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject NoGemsPopup;
    public GameObject NoGemsCoinsPopup;
    public GameObject purchaseSuccessPopup;
    public GameObject Tab;
    public GameObject Tab_2;
    public GameObject Tab_3;
    public Sprite ImageData;
    public Sprite ImageData_2;
    public Sprite ImageData_3;

    [Space(5f)]
    [Header("Stoved Data")]
    public List<Pizza_Stove> New_Stoved;
    void Awake()
    {
        // When GameManager is not yet initialized, all loading and button wiring is skipped,
        // leaving inspector values and buttons as they are.
        if (GameManager.Instance.Initialized)
        {
            // A null or empty saved list counts as a first run.
            if (SaveData.Instance.PizzaStove == null || SaveData.Instance.PizzaStove.Count <=0)
            {
                SaveData.Instance.PizzaStove = New_Stoved;
                GSF_SaveLoad.SaveProgress();
            }
            else
            {
                NewStoveData();
            }
            UpdateStore();
        }
    }
    /// <summary>
    /// Copies the saved name, prices and unlock state onto the inspector entries by index. If the
    /// saved list has fewer entries than New_Stoved, the rest keep their scene values; if it has
    /// more, the extra saved entries are ignored.
    /// </summary>
    public void NewStoveData()
    {
        for (int l = 0; l < New_Stoved.Count && l < SaveData.Instance.PizzaStove.Count; l++)
        {
            New_Stoved[l].Name = SaveData.Instance.PizzaStove[l].Name;
            New_Stoved[l].Coin_Price = SaveData.Instance.PizzaStove[l].Coin_Price;
            New_Stoved[l].Gems_Price = SaveData.Instance.PizzaStove[l].Gems_Price;
            New_Stoved[l].Unlocked = SaveData.Instance.PizzaStove[l].Unlocked;
        }
    }   
    /// <summary>
    /// Swaps the sprites on Tab and Tab_3 only; Tab_2 is left as it is.
    /// </summary>
    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;
        Tab_3.GetComponent<Image>().sprite = ImageData_3;
    }
    public void UpdateStore()
    {
        for (int i = 0; i < New_Stoved.Count; i++)
        {
            if (New_Stoved[i].buyBtn && New_Stoved[i].Unlocked)
            {
                New_Stoved[i].buyBtn.gameObject.SetActive(false);
            }
            else if (New_Stoved[i].buyBtn && !New_Stoved[i].Unlocked)
            {
                // The index is copied into a local so each lambda keeps its own value; the for
                // variable i is one variable shared by every iteration and would read as
                // New_Stoved.Count when clicked.
                int temp = i;
                New_Stoved[i].buyBtn.onClick.RemoveAllListeners();
                New_Stoved[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
                    // Clearing the listeners first means the popup's Buy button only ever buys the
                    // entry whose button opened it last.
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate
                    {
                        BuyItem(temp);
                    });
                });
            }
        }
    }
    public void BuyItem(int stoved_data)
    {
        int coinsAmt = SaveData.Instance.Coins;
        int gemsAmt = SaveData.Instance.Gems;
        int coinsToDeduct = New_Stoved[stoved_data].Coin_Price;
        int gemsToDeduct = New_Stoved[stoved_data].Gems_Price;

        // Both prices must be covered; when either falls short, the branches below pick a popup
        // and nothing is deducted. Example: 100 coins and 5 gems against prices 80 and 10 shows
        // NoGemsPopup.
        if (coinsAmt >= coinsToDeduct && gemsAmt >= gemsToDeduct)
        {
            coinsAmt -= coinsToDeduct;
            gemsAmt -= gemsToDeduct;
            New_Stoved[stoved_data].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            New_Stoved[stoved_data].buyBtn.gameObject.SetActive(false);
        }
        else if (coinsAmt < coinsToDeduct && gemsAmt < gemsToDeduct)
        {
            NoGemsCoinsPopup.SetActive(true);
        }
        else if (coinsAmt < coinsToDeduct)
        {
            NoCoinsPopup.SetActive(true);
        }
        else if (gemsAmt < gemsToDeduct)
        {
            NoGemsPopup.SetActive(true);
        }
        // Runs on every outcome, so a failed attempt still saves, with the balances unchanged.
        SaveData.Instance.Coins = coinsAmt;
        SaveData.Instance.Gems = gemsAmt;
        SaveData.Instance.PizzaStove = New_Stoved;
        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins" + SaveData.Instance.Coins);
    }
}
