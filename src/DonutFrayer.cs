/*
 * Handles buying donut fryers with coins and gems and keeps their unlock state in the save data.
 * Awake, after the game manager is initialized, copies saved fields into DonutData or, with no
 * save yet, stores DonutData itself and saves, then UpdateStore prepares the buttons. Owned fryers
 * lose their buy button; each locked one opens the shared confirm popup, whose Buy button is
 * rebound to BuyItem for that fryer. ImageDataNew separately swaps the three tab sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DonutFrayer : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject NoGemsPopup;
    public GameObject NoGemsCoinsPopup;
    public GameObject purchaseSuccessPopup;
    /// <summary>
    /// Tabs must carry an Image component for ImageDataNew; ImageData goes to Tab, ImageData_2 to
    /// Tab_2, ImageData_3 to Tab_3.
    /// </summary>
    public GameObject Tab;
    public GameObject Tab_2;
    public GameObject Tab_3;
    public Sprite ImageData;
    public Sprite ImageData_2;
    public Sprite ImageData_3;

    [Space(5)]
    [Header("Stoved Data")]
    public List<DonutFryer> DonutData;

    private void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // The saved list is read only when it holds entries, which also lets NewStoveData read
            // its first element.
            if (SaveData.Instance.Donutfryer != null && SaveData.Instance.Donutfryer.Count > 0)
            {
                NewStoveData();
            }
            else
            {
                SaveData.Instance.Donutfryer = DonutData;
                GSF_SaveLoad.SaveProgress();
            }

            UpdateStore();
        }
    }
    /// <summary>
    /// Pulls saved fields into DonutData by index. Entries past the end of a shorter save keep
    /// their scene values.
    /// </summary>
    public void NewStoveData()
    {

        for (int i = 0; i < DonutData.Count && i < SaveData.Instance.Donutfryer.Count; i++){
            DonutData[i].Name = SaveData.Instance.Donutfryer[i].Name;
            DonutData[i].Coin_Price = SaveData.Instance.Donutfryer[i].Coin_Price;
            DonutData[i].Gems_Price = SaveData.Instance.Donutfryer[i].Gems_Price;
            DonutData[i].Unlocked = SaveData.Instance.Donutfryer[i].Unlocked;
        }
        // A single iteration: only DonutData[0].isDonut comes from the save, so DonutData needs at
        // least one entry.
        for (int i = 0; i < 1; i++){
            DonutData[i].isDonut = SaveData.Instance.Donutfryer[i].isDonut;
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

        for (int i = 0; i < DonutData.Count; i++)
        {
            if (DonutData[i].buyBtn && DonutData[i].Unlocked)
            {
                DonutData[i].buyBtn.gameObject.SetActive(false);
            }
            else if (DonutData[i].buyBtn && !DonutData[i].Unlocked)
            {
                // Copied per iteration because the closure would otherwise see the shared loop
                // variable.
                int temp_i = i;
                DonutData[i].buyBtn.onClick.RemoveAllListeners();
                DonutData[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
                    // The Buy button is found as a child named Buy under the popup's first child;
                    // removing old listeners first keeps one fryer bound per opening.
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
        int itemCoinPrice = DonutData[stoved_data].Coin_Price;
        int itemGemsPrice = DonutData[stoved_data].Gems_Price;

        // Example: 40 coins and 0 gems against prices of 50 and 0 leave coins short but gems
        // enough, so only NoCoinsPopup appears.
        if (coins >= itemCoinPrice && gems >= itemGemsPrice)
        {
            coins -= itemCoinPrice;
            gems -= itemGemsPrice;
            DonutData[stoved_data].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            DonutData[stoved_data].buyBtn.gameObject.SetActive(false);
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

        // Saves even after a refusal, with the balances read at the top.
        SaveData.Instance.Coins = coins;
        SaveData.Instance.Gems = gems;
        SaveData.Instance.Donutfryer = DonutData;
        GSF_SaveLoad.SaveProgress();

        Debug.Log("Coins" + SaveData.Instance.Coins);

    }


}
