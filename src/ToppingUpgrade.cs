/*
 * Runs a shop panel for ingredient items that cost both coins and gems, stored in SaveData under
 * the Pizza list. On Awake, once GameManager reports initialized, the inspector list either seeds
 * the saved list or receives the saved names, prices and unlock flags. GradeUpdate hides the
 * buttons of owned items and wires the rest to a shared confirmation popup whose Buy button calls
 * buyGlass with the chosen index. buyGlass requires both currencies, then writes coins, gems and
 * the full list back and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ToppingUpgrade : MonoBehaviour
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

    [Header("UpGrade Data")]
    [Space(5)]
    public List<Ingredients> Generic;
   
    void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // A missing or empty saved list counts as a first run; the saved list then refers to
            // this component's own list.
            if (SaveData.Instance.Pizza == null || SaveData.Instance.Pizza.Count <= 0)
            {
                SaveData.Instance.Pizza = Generic;
                GSF_SaveLoad.SaveProgress();
            }
            else
            {
                LoadGenericData();

            }
            GradeUpdate();
        }
        
    }

  

    /// <summary>
    /// Copies saved fields by index. Entries past the end of a shorter saved list keep their scene
    /// values. Buy buttons are kept from the scene.
    /// </summary>
    public void LoadGenericData()
    { 
        for (int i = 0; i < Generic.Count && i < SaveData.Instance.Pizza.Count; i++)
        {
            Generic[i].Name = SaveData.Instance.Pizza[i].Name;
            Generic[i].Coin_Price = SaveData.Instance.Pizza[i].Coin_Price;
            Generic[i].Gems_Price = SaveData.Instance.Pizza[i].Gems_Price;
            Generic[i].Unlocked = SaveData.Instance.Pizza[i].Unlocked;
        }
    }

    /// <summary>
    /// Only Tab and Tab_3 are changed; Tab_2 and ImageData_2 are not used here.
    /// </summary>
    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;       
        Tab_3.GetComponent<Image>().sprite = ImageData_3;

    }

   

    public void GradeUpdate()
    {
        for (int i = 0; i < Generic.Count; i++)
        {

            // Items without a buyBtn are ignored, whether they are owned or not.
            if (Generic[i].buyBtn && Generic[i].Unlocked)
            {
                Generic[i].buyBtn.gameObject.SetActive(false);
            }
            else if (Generic[i].buyBtn && !Generic[i].Unlocked)
            {
                // Copy of i so that each lambda keeps its own index instead of the loop's final
                // value.
                int temp = i;
                Generic[i].buyBtn.onClick.RemoveAllListeners();
                Generic[i].buyBtn.onClick.AddListener(() =>
                {
                    buyPopup.SetActive(true);
                    // Clearing the popup's Buy listeners on each open keeps a single purchase
                    // target, the last item clicked.
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(() =>
                    {
                        buyGlass(temp);
                    });

                });
            }
        }
    
    }
    public void buyGlass(int glassdata)
    {

        int Coins = SaveData.Instance.Coins;
        int Gems = SaveData.Instance.Gems;
        int CoinPrice = Generic[glassdata].Coin_Price;
        int GemsPrice = Generic[glassdata].Gems_Price;

        // A purchase needs both balances. For example, 40 coins and 20 gems against prices of 50
        // and 10 fail only on coins, so the NoCoinsPopup shows.
        if (Coins >= CoinPrice && Gems >= GemsPrice)
        {
            Coins -= CoinPrice;
            Gems -= GemsPrice;
            Generic[glassdata].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            Generic[glassdata].buyBtn.gameObject.SetActive(false);
        }
        else if (Coins < CoinPrice && Gems < GemsPrice)
        {
            NoGemsCoinsPopup.SetActive(true);
        }
        else if (Coins < CoinPrice)
        {
            NoCoinsPopup.SetActive(true);
        }

        else if (Gems < GemsPrice)
        {
            NoGemsPopup.SetActive(true);
        }
        // Coins, gems and the list are written and saved whether or not the purchase happened;
        // after a failure the values are simply unchanged.
        SaveData.Instance.Coins = Coins;
        SaveData.Instance.Gems = Gems;
        SaveData.Instance.Pizza = Generic;
        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins " + SaveData.Instance.Coins);
        Debug.Log("Gems " + SaveData.Instance.Gems);
    }

   
}
