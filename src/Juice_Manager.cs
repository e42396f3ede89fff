/*
 * Sells juicers for coins only and offers a bundle that unlocks every juicer at once. Awake, once
 * the game manager is initialized, loads saved juicer data or seeds the save with mixer, then
 * UpdateStore hides owned juicers' buttons, binds locked ones to the shared confirm popup and
 * silently grants free juicers that have no button. UnlockAllJuicer prices the bundle from a given
 * amount minus what is already owned and binds the popup's Buy button to unlock all, charge and
 * save. The first juicer's isJuicer flag decides whether its unlocks_Juicer object stays visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Juice_Manager : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject purchaseSuccessPopup;
    public GameObject Tab;
    public GameObject Tab_2;
    public GameObject Tab_3;
    public Sprite ImageData;
    public Sprite ImageData_2;
    public Sprite ImageData_3;

    [Space(5)]
    [Header("Juicer Data")]
    public List<Juicer> mixer;

    private void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            if (SaveData.Instance.juice != null && SaveData.Instance.juice.Count > 0)
            {
                LoadJuiceData();
            }
            else
            {
                SaveData.Instance.juice = mixer;
                GSF_SaveLoad.SaveProgress();
            }

            UpdateStore();

        }
        // Runs even when the game manager is not initialized; mixer needs a first entry with
        // unlocks_Juicer assigned.
        if (!mixer[0].isJuicer)
            mixer[0].unlocks_Juicer.gameObject.SetActive(false);
    }


    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;
        Tab_2.GetComponent<Image>().sprite = ImageData_2;
        Tab_3.GetComponent<Image>().sprite = ImageData_3;

    }

    /// <summary>
    /// Copies name, price, unlock state and image from the save by index. Entries past the end of
    /// a shorter save keep their scene values.
    /// </summary>
    public void LoadJuiceData()
    {

        for (int i = 0; i < mixer.Count && i < SaveData.Instance.juice.Count; i++)
        {
            mixer[i].Name = SaveData.Instance.juice[i].Name;
            mixer[i].Coin_Price = SaveData.Instance.juice[i].Coin_Price;
            mixer[i].Unlocked = SaveData.Instance.juice[i].Unlocked;
            mixer[i].JuicerImage = SaveData.Instance.juice[i].JuicerImage;
        }
        // Only the first juicer's isJuicer is restored, the one flag the visibility checks read.
        for (int i = 0; i < 1; i++)
        {
            mixer[i].isJuicer = SaveData.Instance.juice[i].isJuicer;
        }

    }

    public void UpdateStore()
    {


        for (int i = 0; i < mixer.Count; i++)
        {
            if (mixer[i].buyBtn && mixer[i].Unlocked)
            {
                mixer[i].buyBtn.gameObject.SetActive(false);
            }
            else if (mixer[i].buyBtn && !mixer[i].Unlocked)
            {

                int temp_i = i;
                mixer[i].buyBtn.onClick.RemoveAllListeners();
                mixer[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate { BuyItem(temp_i); });
                });
            }
            else if (!mixer[i].buyBtn && mixer[i].Coin_Price <= 0)
            {
                // A juicer with no button and a price of 0 or less is granted here without popups;
                // with 0 coins and price 0 the check 0 >= 0 passes.
                BuyItem(i, false);

            }

            // Inside the loop, so it repeats on each pass; same check as the end of Awake.
            if (!mixer[0].isJuicer)
                mixer[0].unlocks_Juicer.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// With showPopupMessages false no popup opens and no button is touched, which suits entries
    /// that have no button.
    /// </summary>
    public void BuyItem(int juiced, bool showPopupMessages = true)
    {

        int coins = SaveData.Instance.Coins;
        int itemCoinPrice = mixer[juiced].Coin_Price;

        if (coins >= itemCoinPrice)
        {
            coins -= itemCoinPrice;
            mixer[juiced].Unlocked = true;
            if (showPopupMessages)
            {
                purchaseSuccessPopup.SetActive(true);
                mixer[juiced].buyBtn.gameObject.SetActive(false);
            }
        }
        else if (showPopupMessages)
            NoCoinsPopup.SetActive(true);

        // Saved even when the coin check failed, with the balance unchanged.
        SaveData.Instance.Coins = coins;
        SaveData.Instance.juice = mixer;
        GSF_SaveLoad.SaveProgress();

        Debug.Log("Coins" + SaveData.Instance.Coins);

    }

    public void UnlockAllJuicer(int coinsAmt)
    {
        // Set before the player confirms; the Buy handler below clears it again after a successful
        // bundle purchase.
        mixer[0].isJuicer = true;
        for (int jc = 0; jc < mixer.Count; jc++)
            if (mixer[jc].Unlocked)
            {
                // Example: an amount of 1000 with owned juicers priced 300 and 200 leaves 500;
                // owned prices totalling 1200 would give -200.
                coinsAmt -= mixer[jc].Coin_Price;
                Debug.Log(mixer[jc].Name + " gg");
            }
        // Juicers owned past the bundle price make it free.
        coinsAmt = System.Math.Max(coinsAmt, 0);
        buyPopup.SetActive(true);
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate
        {
            // Coins are checked at click time against the amount computed when the popup opened.
            if (SaveData.Instance.Coins >= coinsAmt)
            {
                purchaseSuccessPopup.SetActive(true);
                for (int jd = 0; jd < mixer.Count; jd++)

                    mixer[jd].Unlocked = true;


                if (mixer[0].isJuicer)
                {
                    mixer[0].unlocks_Juicer.gameObject.SetActive(false);
                    mixer[0].isJuicer = false;
                }

                SaveData.Instance.Coins -= coinsAmt;
                SaveData.Instance.juice = mixer;
                GSF_SaveLoad.SaveProgress();
                // Rewires the buttons so every juicer that has one, now unlocked, gets it hidden.
                UpdateStore();

                Debug.Log("Coins" + SaveData.Instance.Coins);

            }
        });
        // Checked once as the popup opens, so NoCoinsPopup can show alongside the confirm popup.
        if (SaveData.Instance.Coins < coinsAmt) NoCoinsPopup.SetActive(true);
    }
}
