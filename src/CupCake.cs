/*
 * Runs the cake tray shop: trays with coin and gem prices, unlock flags and buy buttons, mirrored
 * into the save data. Awake loads saved values into the trays, or seeds the save on first run, and
 * then UpdateStore wires the buttons. Each locked tray's button opens the shared confirm popup,
 * whose Buy button calls BuyItem with that tray's index; BuyItem charges both currencies or shows
 * the matching shortage popup, then saves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CupCake : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject NoGemsPopup;
    public GameObject NoGemsCoinsPopup;
    public GameObject purchaseSuccessPopup;


    [Space(5)]
    [Header("Stoved Data")]
    public List<CakeTray> CakeTrayData;

    private void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // A null or empty saved list counts as a first run.
            if (SaveData.Instance.Caketray != null && SaveData.Instance.Caketray.Count > 0)
            {
                NewStoveData();
            }
            else
            {
                SaveData.Instance.Caketray = CakeTrayData;
                GSF_SaveLoad.SaveProgress();
            }
            UpdateStore();
        }
    }
    /// <summary>
    /// Overwrites the inspector entries in place. Entries past the end of a shorter saved list keep
    /// their scene values.
    /// </summary>
    public void NewStoveData()
    {
        for (int i = 0; i < CakeTrayData.Count && i < SaveData.Instance.Caketray.Count; i++){
            CakeTrayData[i].Name = SaveData.Instance.Caketray[i].Name;
            CakeTrayData[i].Coin_Price = SaveData.Instance.Caketray[i].Coin_Price;
            CakeTrayData[i].Gems_Price = SaveData.Instance.Caketray[i].Gems_Price;
            CakeTrayData[i].Unlocked = SaveData.Instance.Caketray[i].Unlocked;

        }
        // One pass only, so just the first tray's isCakeTary is restored; CakeTrayData must hold
        // at least one entry.
        for (int i = 0; i < 1; i++){
            CakeTrayData[i].isCakeTary = SaveData.Instance.Caketray[i].isCakeTary;
        } 

    }

    public void UpdateStore()
    {

        for (int i = 0; i < CakeTrayData.Count; i++)
        {
            // Missing buttons test false in Unity, so trays without one are left alone here.
            if (CakeTrayData[i].buyBtn && CakeTrayData[i].Unlocked)
            {
                CakeTrayData[i].buyBtn.gameObject.SetActive(false);
            }
            else if (CakeTrayData[i].buyBtn && !CakeTrayData[i].Unlocked)
            {
                // Each listener captures this copy; capturing i itself would leave every listener
                // with the value the loop ends at.
                int temp_i = i;
                CakeTrayData[i].buyBtn.onClick.RemoveAllListeners();
                CakeTrayData[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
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
        int itemCoinPrice = CakeTrayData[stoved_data].Coin_Price;
        int itemGemsPrice = CakeTrayData[stoved_data].Gems_Price;

        // Both balances must cover their price; if only one falls short, NoCoinsPopup or
        // NoGemsPopup opens, and if both do, only NoGemsCoinsPopup opens.
        if (coins >= itemCoinPrice && gems >= itemGemsPrice)
        {
            coins -= itemCoinPrice;
            gems -= itemGemsPrice;
            CakeTrayData[stoved_data].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            CakeTrayData[stoved_data].buyBtn.gameObject.SetActive(false);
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

        // Runs whether or not the purchase went through.
        SaveData.Instance.Coins = coins;
        SaveData.Instance.Gems = gems;
        SaveData.Instance.Caketray = CakeTrayData;

        GSF_SaveLoad.SaveProgress();

        Debug.Log("Coins" + SaveData.Instance.Coins);

    }
}
