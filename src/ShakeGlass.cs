/*
 * Runs a shop panel for shake items priced in both coins and gems. On Awake, once GameManager
 * reports initialized, the inspector list either seeds the saved list or is overwritten field by
 * field from it. UpdateStore then hides the buttons of owned items and wires a two-step buy flow
 * for the rest: the item button opens a shared popup, and the popup's Buy button calls BuyItem
 * with that item's index. BuyItem settles both currencies together and saves the whole list back
 * on every call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShakeGlass : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject NoGemsPopup;
    public GameObject NoGemsCoinsPopup;
    public GameObject purchaseSuccessPopup;

    [Header("Stoved Data")]
    [Space(5)]
    public List<ShakeTray> ShakeData;

    
    
    void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // A missing or empty saved list counts as a first run. Assigning the list stores this
            // component's list reference, so later changes to its entries are what get saved.
            if (SaveData.Instance.Shaketray == null || SaveData.Instance.Shaketray.Count <= 0)
            {
                SaveData.Instance.Shaketray = ShakeData;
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
    /// Copies saved names, prices and unlock state into the inspector entries by index, keeping the
    /// scene's buy buttons. Entries past the end of a shorter saved list keep their scene values.
    /// </summary>
    public void NewStoveData()
    {


        for (int i = 0; i < ShakeData.Count && i < SaveData.Instance.Shaketray.Count; i++)
        {
        
            ShakeData[i].Name = SaveData.Instance.Shaketray[i].Name;             
            ShakeData[i].Coin_Price = SaveData.Instance.Shaketray[i].Coin_Price;
            ShakeData[i].Gems_Price = SaveData.Instance.Shaketray[i].Gems_Price;
            ShakeData[i].Unlocked = SaveData.Instance.Shaketray[i].Unlocked;      
           
        }

        // Only the first entry's isShake is restored. It reads index 0 of both lists, so ShakeData
        // must have at least one entry; Awake only reaches this path when the saved list is
        // non-empty.
        for (int i = 0; i < 1; i++)
        {
            
            ShakeData[i].isShake = SaveData.Instance.Shaketray[i].isShake;

        }

    }

    public void UpdateStore()
    {
        // Entries without a buyBtn are skipped entirely.
        for (int i = 0; i < ShakeData.Count; i++)
        {
            
                if (ShakeData[i].buyBtn && ShakeData[i].Unlocked)
                {
                    ShakeData[i].buyBtn.gameObject.SetActive(false);
                }
                else if (ShakeData[i].buyBtn && !ShakeData[i].Unlocked)
                {
                    // The loop variable i is one variable shared by every lambda made in the loop,
                    // so without this per-iteration copy every button would buy the index the loop
                    // ended on.
                    int temp = i;
                    ShakeData[i].buyBtn.onClick.RemoveAllListeners();
                    ShakeData[i].buyBtn.onClick.AddListener(() =>
                    {
                        buyPopup.SetActive(true);
                        // The popup's Buy button is found as a child named "Buy" under the popup's
                        // first child. Its listeners are cleared on each open, so only the most
                        // recently chosen item is bought.
                        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(() =>
                        {
                            BuyItem(temp);
                        });

                    });
                }
                
            }
    }

    

    public void BuyItem(int stoved_data)
    {      
        int Coins = SaveData.Instance.Coins;
        int Gems = SaveData.Instance.Gems;
        int Coinprice = ShakeData[stoved_data].Coin_Price;
        int Gemsprice = ShakeData[stoved_data].Gems_Price;

        // Both prices must be covered together. For example, 100 coins and 5 gems against prices
        // of 80 and 10 fail only on gems, so the NoGemsPopup branch shows.
        if (Coins >= Coinprice && Gems >= Gemsprice)
        {
            Coins -= Coinprice;
            Gems -= Gemsprice;
            ShakeData[stoved_data].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            ShakeData[stoved_data].buyBtn.gameObject.SetActive(false);                        
        }
        else if (Coins < Coinprice && Gems < Gemsprice)
        {
            NoGemsCoinsPopup.SetActive(true);
        }
        else if (Coins < Coinprice)
        {
            NoCoinsPopup.SetActive(true);
        }
        else if (Gems < Gemsprice)
        {
            NoGemsPopup.SetActive(true);
        }
        // The save runs whether or not the purchase succeeded; on failure Coins and Gems still
        // hold their read values, so nothing changes except the list being re-saved.
        SaveData.Instance.Coins = Coins;
        SaveData.Instance.Gems = Gems;
        SaveData.Instance.Shaketray = ShakeData;        
        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins" + SaveData.Instance.Coins);
    }

}
