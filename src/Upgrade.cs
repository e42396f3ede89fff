/*
 * Runs a coin-only upgrade shop. On Awake, once GameManager reports initialized, the inspector
 * list of upgrades either becomes the saved Grade list or is updated from it by index. GradeUpdate
 * hides the buttons of owned upgrades and routes each remaining button through a shared
 * confirmation popup to buyGlass, which deducts coins, marks the upgrade owned and saves. The
 * popup's Buy button is rewired on every open, so it always acts on the most recently clicked
 * upgrade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Upgrade : MonoBehaviour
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

    [Header("UpGrade Data")]
    [Space(5)]
    public List<UpGrades> Generic;
   

    void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // A missing or empty saved list means nothing was stored yet; the inspector list
            // reference is saved as is.
            if (SaveData.Instance.Grade == null || SaveData.Instance.Grade.Count <= 0)
            {
                SaveData.Instance.Grade = Generic;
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
    /// Copies saved names, prices and unlock flags by index, keeping the scene's buttons. Entries
    /// past the end of a shorter saved list keep their scene values.
    /// </summary>
    public void LoadGenericData()
    {
        // Gems are not part of UpGrades, so only names, coin prices and unlock flags are restored.
        for (int i = 0; i < Generic.Count && i < SaveData.Instance.Grade.Count; i++)
        {
            Generic[i].Name = SaveData.Instance.Grade[i].Name;
            Generic[i].Coin_Price = SaveData.Instance.Grade[i].Coin_Price;
            Generic[i].Unlocked = SaveData.Instance.Grade[i].Unlocked;
        }
    }

    /// <summary>
    /// Replaces the three tab sprites with the assigned ones.
    /// </summary>
    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;
        Tab_2.GetComponent<Image>().sprite = ImageData_2;
        Tab_3.GetComponent<Image>().sprite = ImageData_3;

    }

     

    public void GradeUpdate()
    {
        for (int i = 0; i < Generic.Count; i++)
        {

            if (Generic[i].buyBtn && Generic[i].Unlocked)
            {
                Generic[i].buyBtn.gameObject.SetActive(false);
            }
            else if (Generic[i].buyBtn && !Generic[i].Unlocked)
            {
                // Per-iteration copy so that each closure keeps its own index rather than the
                // shared loop variable.
                int temp = i;
                Generic[i].buyBtn.onClick.RemoveAllListeners();
                Generic[i].buyBtn.onClick.AddListener(() =>
                {
                    buyPopup.SetActive(true);
                    // The popup's Buy button is located by name under its first child, and its old
                    // listeners are removed so that a purchase targets only this upgrade.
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
        int Coinprice = Generic[glassdata].Coin_Price;

        // For example, 120 coins against a price of 100 leave 20 and unlock the upgrade; 80 coins
        // trigger the NoCoinsPopup instead.
        if (Coins >= Coinprice)
        {
            Coins -= Coinprice;
            Generic[glassdata].Unlocked = true;
            purchaseSuccessPopup.SetActive(true);
            Generic[glassdata].buyBtn.gameObject.SetActive(false);
        }        
        else if (Coins < Coinprice)
        {
            NoCoinsPopup.SetActive(true);
        }

        // The write-back and save happen on every call, including failed purchases, where the coin
        // total is unchanged.
        SaveData.Instance.Coins = Coins;
        SaveData.Instance.Grade = Generic;
        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins" + SaveData.Instance.Coins);
        
    }
}
