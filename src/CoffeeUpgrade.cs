/*
 * Sells coffee shop upgrades priced in coins and gems and keeps each entry's unlock flag in step
 * with the save data. Awake, once the game manager is initialized, either loads saved values into
 * CoffeShopUpgrade or seeds the save with that list, then GradeUpdate hides buttons of owned
 * entries and binds locked ones to the shared confirm popup. Confirming calls buyGlass with the
 * entry's index, which charges both currencies when both suffice, otherwise picks a shortage
 * popup, and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeeUpgrade : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject NoGemsPopup;
    public GameObject NoGemsCoinsPopup;
    public GameObject purchaseSuccessPopup;
    /// <summary>
    /// Each tab needs an Image component; ImageDataNew gives Tab, Tab_2 and Tab_3 the sprites
    /// ImageData, ImageData_2 and ImageData_3 in that order.
    /// </summary>
    public GameObject Tab;
    public GameObject Tab_2;
    public GameObject Tab_3;
    public Sprite ImageData;
    public Sprite ImageData_2;
    public Sprite ImageData_3;


    /// <summary>
    /// Each entry's index is what buyGlass receives and what LoadGenericData matches against the
    /// saved list, so reordering this list changes which saved values each entry gets.
    /// </summary>
    [Space(5)]
    [Header("UpGrade Data")]
    public List<UpGradeCoffeeShop> CoffeShopUpgrade;

    private void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            if (SaveData.Instance.UpgradeCoffee != null && SaveData.Instance.UpgradeCoffee.Count > 0)
            {
                LoadGenericData();
            }
            else
            {
                SaveData.Instance.UpgradeCoffee = CoffeShopUpgrade;
                GSF_SaveLoad.SaveProgress();
            }

            GradeUpdate();

        }
    }
    /// <summary>
    /// Writes the saved values into the inspector entries. Entries past the end of a shorter saved
    /// list keep their scene values.
    /// </summary>
    public void LoadGenericData()
    {


        // Any saved entries beyond CoffeShopUpgrade.Count are ignored.
        for (int i = 0; i < CoffeShopUpgrade.Count && i < SaveData.Instance.UpgradeCoffee.Count; i++)
        {
            CoffeShopUpgrade[i].Name = SaveData.Instance.UpgradeCoffee[i].Name;
            CoffeShopUpgrade[i].Coin_Price = SaveData.Instance.UpgradeCoffee[i].Coin_Price;
            CoffeShopUpgrade[i].Gems_Price = SaveData.Instance.UpgradeCoffee[i].Gems_Price;
            CoffeShopUpgrade[i].Unlocked = SaveData.Instance.UpgradeCoffee[i].Unlocked;

        }

    }

    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;
        Tab_2.GetComponent<Image>().sprite = ImageData_2;
        Tab_3.GetComponent<Image>().sprite = ImageData_3;
    }
    public void GradeUpdate()
    {

        for (int i = 0; i < CoffeShopUpgrade.Count; i++)
        {
            // Missing buttons test false in Unity, so entries without one are skipped by both
            // branches.
            if (CoffeShopUpgrade[i].buyBtn && CoffeShopUpgrade[i].Unlocked)
            {
                CoffeShopUpgrade[i].buyBtn.gameObject.SetActive(false);
            }
            else if (CoffeShopUpgrade[i].buyBtn && !CoffeShopUpgrade[i].Unlocked)
            {
                // Closures share the for variable, so each captures this per-iteration copy;
                // otherwise every click would pass CoffeShopUpgrade.Count.
                int temp_i = i;
                CoffeShopUpgrade[i].buyBtn.onClick.RemoveAllListeners();
                CoffeShopUpgrade[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
                    // Expects a child named Buy with a Button under the popup's first child;
                    // clearing first leaves only the most recently opened upgrade bound.
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate { buyGlass(temp_i); });

                });
            }
        }

    }

    public void buyGlass(int glassdata)
    {
        int coins = SaveData.Instance.Coins;
        int gems = SaveData.Instance.Gems;
        int itemCoinPrice = CoffeShopUpgrade[glassdata].Coin_Price;
        int itemGemsPrice = CoffeShopUpgrade[glassdata].Gems_Price;

        // Example: 500 coins and 2 gems against 300 coins and 4 gems pass the coin test but not
        // the gem test, so only NoGemsPopup opens further down.
        if (coins >= itemCoinPrice && gems >= itemGemsPrice)
        {
            coins -= itemCoinPrice;
            gems -= itemGemsPrice;
            CoffeShopUpgrade[glassdata].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            CoffeShopUpgrade[glassdata].buyBtn.gameObject.SetActive(false);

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
        // Written on every path, so a refused purchase saves the same balances it read.
        SaveData.Instance.Coins = coins;
        SaveData.Instance.Gems = gems;
        SaveData.Instance.UpgradeCoffee = CoffeShopUpgrade;

        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins " + SaveData.Instance.Coins);
        Debug.Log("Gems " + SaveData.Instance.Gems);


    }
}
