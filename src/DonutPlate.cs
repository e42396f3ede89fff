/*
 * Sells donut plates for coins plus gems and keeps the plate list and the save data matched by
 * index. On Awake with an initialized game manager it restores saved fields into DonutPlateData,
 * or on a first run stores that list and saves, and then UpdateStore binds the buttons. A locked
 * plate's button opens the shared confirm popup; pressing Buy there runs BuyItem for that plate,
 * which unlocks it only when both balances cover the prices.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DonutPlate : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject NoGemsPopup;
    public GameObject NoGemsCoinsPopup;
    public GameObject purchaseSuccessPopup;

    [Space(5)]
    [Header("Stoved Data")]
    public List<DonutPlates> DonutPlateData;

    private void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // Null and empty both mean nothing has been saved yet.
            if (SaveData.Instance.donutplates != null && SaveData.Instance.donutplates.Count > 0)
            {
                NewStoveData();
            }
            else
            {
                SaveData.Instance.donutplates = DonutPlateData;
                GSF_SaveLoad.SaveProgress();
            }
            UpdateStore();
        }
    }
    /// <summary>
    /// Saved values land directly in the inspector entries. Scene entries past the end of a
    /// shorter saved list keep their scene values.
    /// </summary>
    public void NewStoveData()
    {

        // Saved entries beyond DonutPlateData.Count are dropped.
        for (int i = 0; i < DonutPlateData.Count && i < SaveData.Instance.donutplates.Count; i++){
            DonutPlateData[i].Name = SaveData.Instance.donutplates[i].Name;
            DonutPlateData[i].Coin_Price = SaveData.Instance.donutplates[i].Coin_Price;
            DonutPlateData[i].Gems_Price = SaveData.Instance.donutplates[i].Gems_Price;
            DonutPlateData[i].Unlocked = SaveData.Instance.donutplates[i].Unlocked;
        }
        // Only index 0 is touched, so isDonutPlates on later plates stays as set in the scene.
        for (int i = 0; i < 1; i++){
            DonutPlateData[i].isDonutPlates = SaveData.Instance.donutplates[i].isDonutPlates;
        }

    }

    public void UpdateStore()
    {
        for (int i = 0; i < DonutPlateData.Count; i++)
        {
            // Owned plates just lose their button; no listener is attached.
            if (DonutPlateData[i].buyBtn && DonutPlateData[i].Unlocked)
            {
                DonutPlateData[i].buyBtn.gameObject.SetActive(false);
            }
            else if (DonutPlateData[i].buyBtn && !DonutPlateData[i].Unlocked)
            {
                // Needed because a closure made in a for loop shares the one loop variable.
                int temp_i = i;
                DonutPlateData[i].buyBtn.onClick.RemoveAllListeners();
                DonutPlateData[i].buyBtn.onClick.AddListener(delegate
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
        int itemCoinPrice = DonutPlateData[stoved_data].Coin_Price;
        int itemGemsPrice = DonutPlateData[stoved_data].Gems_Price;

        // Example: 200 coins and 10 gems against prices of 150 and 10 succeed, leaving 50 coins
        // and 0 gems in the save.
        if (coins >= itemCoinPrice && gems >= itemGemsPrice)
        {
            coins -= itemCoinPrice;
            gems -= itemGemsPrice;
            DonutPlateData[stoved_data].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            DonutPlateData[stoved_data].buyBtn.gameObject.SetActive(false);
        }
        else if (coins < itemCoinPrice && gems < itemGemsPrice)
        {
            // Shown instead of either single-shortage popup when both balances fall short.
            NoGemsCoinsPopup.SetActive(true);
        }
        else
        {
            if (coins < itemCoinPrice) NoCoinsPopup.SetActive(true);
            else if (gems < itemGemsPrice) NoGemsPopup.SetActive(true);

        }
        // Saved on success and refusal alike.
        SaveData.Instance.Coins = coins;
        SaveData.Instance.Gems = gems;
        SaveData.Instance.donutplates = DonutPlateData;

        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins" + SaveData.Instance.Coins);

       

    }

}
