/*
 * Runs the grill shop, whose items sit in a three-level nesting of stoves, types and grills. On
 * Awake, once GameManager reports initialized, the inspector data either seeds the saved copy or
 * is overwritten from it, and UpdateStore wires every grill button. Single purchases go through a
 * shared popup into BuyItem, and free grills that have no button are unlocked without any UI.
 * UnlockAllGrills prices a bundle, subtracting grills the player already owns, and unlocks
 * everything when the popup's Buy button is pressed. Every purchase writes the coin total and the
 * grill list to SaveData and saves immediately.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Store_Manager : MonoBehaviour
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

    [Header("Grill Data")]
    [Space(5)]
    public List<GrillStove> GrillStoves;


    
    void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            // A missing or empty saved list counts as a first run, and the inspector list
            // reference itself becomes the saved data.
            if (SaveData.Instance.grillStoves == null || SaveData.Instance.grillStoves.Count <= 0)
            {
                SaveData.Instance.grillStoves = GrillStoves;
                GSF_SaveLoad.SaveProgress();
            }
            else
            {
                LoadGrillData();
               
            }

            UpdateStore();
        }

        // Runs even when GameManager is not initialized. It needs at least one stove with
        // unlocks_Grills assigned, and it hides the bundle button once isGrill is false, which is
        // the state saved after a bundle purchase.
        if (!GrillStoves[0].isGrill)
        {
            GrillStoves[0].unlocks_Grills.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Swaps the three tab images to the assigned sprites; nothing here restores the previous ones.
    /// </summary>
    public void ImageDataNew()
    {
        Tab.GetComponent<Image>().sprite = ImageData;
        Tab_2.GetComponent<Image>().sprite = ImageData_2;
        Tab_3.GetComponent<Image>().sprite = ImageData_3;

    }

    /// <summary>
    /// Copies saved values into the nested inspector arrays by index. Where the saved nesting is
    /// shorter at any level, the rest keep their scene values. Buy buttons stay the scene's own.
    /// </summary>
    public void LoadGrillData()
    {
        // Each bound is checked against both sides, so a saved list shorter or longer than the
        // scene's at any depth never indexes out of range.
        for (int i = 0; i < GrillStoves.Count && i < SaveData.Instance.grillStoves.Count; i++)
        {
            for (int z = 0; z < GrillStoves[i].grillTypes.Length && z < SaveData.Instance.grillStoves[i].grillTypes.Length; z++)
            {
                for (int x = 0; x < GrillStoves[i].grillTypes[z].grills.Length && x < SaveData.Instance.grillStoves[i].grillTypes[z].grills.Length; x++)
                {
                    GrillStoves[i].grillTypes[z].grills[x].Coin_Price = SaveData.Instance.grillStoves[i].grillTypes[z].grills[x].Coin_Price;
                    GrillStoves[i].grillTypes[z].grills[x].Name = SaveData.Instance.grillStoves[i].grillTypes[z].grills[x].Name;
                    GrillStoves[i].grillTypes[z].grills[x].Level_Index = SaveData.Instance.grillStoves[i].grillTypes[z].grills[x].Level_Index;
                    GrillStoves[i].grillTypes[z].grills[x].Cooking_Time = SaveData.Instance.grillStoves[i].grillTypes[z].grills[x].Cooking_Time;
                    GrillStoves[i].grillTypes[z].grills[x].Unlocked = SaveData.Instance.grillStoves[i].grillTypes[z].grills[x].Unlocked;                    
                }
            }
        }
        // isGrill is restored in a separate pass per stove, covering stoves whose grill arrays
        // were shorter in the saved data.
        for (int i = 0; i < GrillStoves.Count && i < SaveData.Instance.grillStoves.Count; i++)
        {
            GrillStoves[i].isGrill = SaveData.Instance.grillStoves[i].isGrill;
        }
    }

    /// <summary>
    /// Each grill falls into one of three cases: owned with a button (button hidden), not owned
    /// with a button (buy flow wired), or no button with a price of zero or less (unlocked
    /// silently). An owned grill with no button is left alone.
    /// </summary>
    public void UpdateStore()
    {
        for (int i = 0; i < GrillStoves.Count; i++)
        {
            for (int z = 0; z < GrillStoves[i].grillTypes.Length; z++)
            {
                for (int x = 0; x < GrillStoves[i].grillTypes[z].grills.Length; x++)
                {
                    if (GrillStoves[i].grillTypes[z].grills[x].buyBtn && GrillStoves[i].grillTypes[z].grills[x].Unlocked)
                    {
                        GrillStoves[i].grillTypes[z].grills[x].buyBtn.gameObject.SetActive(false);
                    }
                    else if (GrillStoves[i].grillTypes[z].grills[x].buyBtn && !GrillStoves[i].grillTypes[z].grills[x].Unlocked)
                    {
                        // Per-iteration copies, because the lambdas would otherwise all share the
                        // final values of i, z and x.
                        int grillStove = i;
                        int grillType = z;
                        int grill= x;
                        GrillStoves[i].grillTypes[z].grills[x].buyBtn.onClick.RemoveAllListeners();
                        GrillStoves[i].grillTypes[z].grills[x].buyBtn.onClick.AddListener(() =>
                        {
                            buyPopup.SetActive(true);
                            // The popup's single Buy button is rewired on every open, so only the
                            // last grill clicked is bought.
                            buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                            buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(() =>
                            {
                                BuyItem(grillStove, grillType, grill);
                            });
                        });
                    }
                    else if (!GrillStoves[i].grillTypes[z].grills[x].buyBtn && GrillStoves[i].grillTypes[z].grills[x].Coin_Price <= 0)
                    {
                        // With a price of 0 the purchase always succeeds: 50 coins stay 50 and the
                        // grill becomes Unlocked. Each such call also saves progress, once per
                        // qualifying grill every time UpdateStore runs.
                        BuyItem(i, z, x, false);
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// With showPopupMessages false, no popups are shown and buyBtn is not touched, which lets the
    /// button-less path above call this safely.
    /// </summary>
    public void BuyItem(int grillStove, int grillType, int grill, bool showPopupMessages = true)
    {      
        int Coins = SaveData.Instance.Coins;
        int Coinprice = GrillStoves[grillStove].grillTypes[grillType].grills[grill].Coin_Price;
        
        if (Coins >= Coinprice)
        {
            Coins -= Coinprice;
            GrillStoves[grillStove].grillTypes[grillType].grills[grill].Unlocked = true;
            if (showPopupMessages)
            {
                purchaseSuccessPopup.SetActive(true);
                GrillStoves[grillStove].grillTypes[grillType].grills[grill].buyBtn.gameObject.SetActive(false);
            }
           
        }
        else if (Coins < Coinprice && showPopupMessages)
        {
            NoCoinsPopup.SetActive(true);
        }
                
        // Saved on both success and failure; on failure the read-back coin total is unchanged.
        SaveData.Instance.Coins = Coins;
        SaveData.Instance.grillStoves = GrillStoves;
        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins" + SaveData.Instance.Coins);

    }

    public void UnlockAllGrills(int coinsAmt)
    {
        // Set before the Buy handler runs so that the check inside it hides the bundle button and
        // clears the flag once the purchase succeeds.
        GrillStoves[0].isGrill = true;

        // Works out the bundle price. For example, coinsAmt 1000 with owned grills costing 200 and
        // 300 gives 500; owned grills totaling 1200 give -200, which is then raised to 0.
        int unlockAmt = coinsAmt;

        // remove already unlocked grills cost
        for (int i = 0; i < GrillStoves.Count; i++)
        {
            for (int z = 0; z < GrillStoves[i].grillTypes.Length; z++)
            {
                for (int x = 0; x < GrillStoves[i].grillTypes[z].grills.Length; x++)
                {
                    if (GrillStoves[i].grillTypes[z].grills[x].Unlocked)
                    {
                        unlockAmt -= GrillStoves[i].grillTypes[z].grills[x].Coin_Price;
                    }
                }
            }
        }

        // The Buy closure captures coinsAmt, so it must hold the reduced amount before the handler
        // is built. Grills owned past the bundle price make it free.
        coinsAmt = System.Math.Max(unlockAmt, 0);

        buyPopup.SetActive(true);
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Coins are checked when Buy is pressed, not when the popup opens, so spending in
            // between is taken into account.
            if (SaveData.Instance.Coins >= coinsAmt)
            {
                purchaseSuccessPopup.SetActive(true);

                // Every grill in every stove and type is marked owned, including grills already
                // unlocked.
                for (int i = 0; i < GrillStoves.Count; i++)
                {
                    for (int z = 0; z < GrillStoves[i].grillTypes.Length; z++)
                    {
                        for (int x = 0; x < GrillStoves[i].grillTypes[z].grills.Length; x++)
                        {                            
                            GrillStoves[i].grillTypes[z].grills[x].Unlocked = true;                                                                                                              
                        }
                    }
                }
                // Clearing isGrill before the save means the next Awake hides the bundle button
                // again.
                if (GrillStoves[0].isGrill)
                {
                    GrillStoves[0].unlocks_Grills.gameObject.SetActive(false);
                    GrillStoves[0].isGrill = false;
                }

                SaveData.Instance.Coins -= coinsAmt;
                SaveData.Instance.grillStoves = GrillStoves;
                GSF_SaveLoad.SaveProgress();
            
                // Re-running UpdateStore hides the buy buttons of the grills that were just
                // unlocked.
                UpdateStore();
                Debug.Log("Coins" + SaveData.Instance.Coins);
            }  
            else
                NoCoinsPopup.SetActive(true);
        });
    }

    /// <summary>
    /// Loads the scene by name, so a scene called "SplashScreen" must be in the build's scene list.
    /// </summary>
    public void MainScreen()
    {
        SceneManager.LoadScene("SplashScreen");
    }
}
