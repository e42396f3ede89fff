/*
 * Runs a shop for coffee machine entries, each with coin and gem prices, an unlock flag and an
 * optional buy button. On Awake, once the game manager reports it is initialized, it either pulls
 * saved values into the scene entries or, when nothing is saved yet, hands the scene list to the
 * save data and saves; either way it then wires the buttons. A locked entry's button opens a
 * shared confirm popup whose Buy button is rebound to that entry, and BuyItem checks both
 * balances, unlocks and writes everything back through the save system.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeeDispenser : MonoBehaviour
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


    /// <summary>
    /// Order matters: index i in Despenser lines up with index i in the saved list and with the
    /// index each buy button passes to BuyItem.
    /// </summary>
    [Space(5)]
    [Header("Stoved Data")]
    public List<CoffeeMachine> Despenser;

    private void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            if (SaveData.Instance.CofMachine != null && SaveData.Instance.CofMachine.Count > 0)
            {
                NewStoveData();
            }
            else
            {
                // First run: the scene list becomes the save data's list, and BuyItem writes it
                // back the same way after each purchase.
                SaveData.Instance.CofMachine = Despenser;
                GSF_SaveLoad.SaveProgress();
            }

            UpdateStore();

        }
    }
    /// <summary>
    /// Copies the saved name, prices and unlock state onto the scene entries by index. Entries past
    /// the end of a shorter saved list keep their scene values.
    /// </summary>
    public void NewStoveData()
    {


        // A saved list longer than Despenser has its extra entries ignored.
        for (int i = 0; i < Despenser.Count && i < SaveData.Instance.CofMachine.Count; i++){
            Despenser[i].Name = SaveData.Instance.CofMachine[i].Name;
            Despenser[i].Coin_Price = SaveData.Instance.CofMachine[i].Coin_Price;
            Despenser[i].Gems_Price = SaveData.Instance.CofMachine[i].Gems_Price;
            Despenser[i].Unlocked = SaveData.Instance.CofMachine[i].Unlocked;

        }
        // Runs once, so only the first entry's flag comes from the save; Despenser needs at least
        // one entry, and Awake only gets here with a non-empty saved list.
        for (int i = 0; i < 1; i++){
            Despenser[i].isCoffeeMachine = SaveData.Instance.CofMachine[i].isCoffeeMachine;
        } 

    }

    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;
        Tab_2.GetComponent<Image>().sprite = ImageData_2;
        Tab_3.GetComponent<Image>().sprite = ImageData_3;
    }
    public void UpdateStore()
    {

        for (int i = 0; i < Despenser.Count; i++)
        {
            if (Despenser[i].buyBtn && Despenser[i].Unlocked)
            {
                Despenser[i].buyBtn.gameObject.SetActive(false);
            }
            else if (Despenser[i].buyBtn && !Despenser[i].Unlocked)
            {
                // A closure made in a for loop shares the one loop variable, so without this copy
                // every button would pass Despenser.Count.
                int temp_i = i;
                Despenser[i].buyBtn.onClick.RemoveAllListeners();
                Despenser[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
                    // The popup's first child must hold a child named Buy with a Button; clearing
                    // its listeners first leaves only the entry clicked last bound.
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate { BuyItem(temp_i); });
                });
            }
        }
    }

    public void BuyItem(int stoved_data)
    {
        int coins = SaveData.Instance.Coins;
        int gems = SaveData.Instance.Gems;
        int itemCoinPrice = Despenser[stoved_data].Coin_Price;
        int itemGemsPrice = Despenser[stoved_data].Gems_Price;

        // Both prices must be met. Example: 120 coins and 3 gems against prices of 100 and 5 fail
        // the gem test, and the innermost branches then show only NoGemsPopup.
        if (coins >= itemCoinPrice && gems >= itemGemsPrice)
        {
            coins -= itemCoinPrice;
            gems -= itemGemsPrice;
            Despenser[stoved_data].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            Despenser[stoved_data].buyBtn.gameObject.SetActive(false);
        }
        else if (coins < itemCoinPrice && gems < itemGemsPrice)
        {
            NoGemsCoinsPopup.SetActive(true);
        }
        else
        {
            if (coins < itemCoinPrice) NoCoinsPopup.SetActive(true);
            else if (gems < itemGemsPrice) NoGemsPopup.SetActive(true);
        }

        // Runs on every path, so a refused purchase still saves the balances unchanged.
        SaveData.Instance.Coins = coins;
        SaveData.Instance.Gems = gems;
        SaveData.Instance.CofMachine = Despenser;

        GSF_SaveLoad.SaveProgress();

        Debug.Log("Coins" + SaveData.Instance.Coins);

    }

}
