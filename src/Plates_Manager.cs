/*
 * Runs a plate shop paid in coins only. Awake seeds or loads the saved plate list, then
 * UpdateStore hides the buttons of owned plates, wires locked ones to a confirmation popup, and
 * unlocks button-less plates priced zero or less without any popup. UnlockAllPlates offers every
 * plate at a bundle price, reduced by what the owned plates cost. The isPlates flag on the first
 * entry controls whether its unlocks_Plates object is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Plates_Manager : MonoBehaviour
{
    [Header("PopUp Data")]
    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject purchaseSuccessPopup;
    public GameObject unlock_Btn;
    [Space(5f)]
    [Header("Plates Data")]
    public List<Plates> _Plates;
    void Awake()
    {
        if (GameManager.Instance.Initialized)
        {
            if (SaveData.Instance.plates != null && SaveData.Instance.plates.Count > 0)
            {
                LoadPlateData();
            }
            else
            {
                SaveData.Instance.plates = _Plates;
                GSF_SaveLoad.SaveProgress();
            }
            UpdateStore();
        }
        // Runs even when GameManager is not initialized, and needs _Plates to have at least one
        // entry.
        if (_Plates[0].isPlates == false)
        {
            _Plates[0].unlocks_Plates.gameObject.SetActive(false);
        }
        
    }
    public void LoadPlateData()
    {
        // Entries past the end of a shorter saved list keep their scene values.
        for (int l = 0; l < _Plates.Count && l < SaveData.Instance.plates.Count; l++)
        {
            _Plates[l].Name = SaveData.Instance.plates[l].Name;
            _Plates[l].Coin_Price = SaveData.Instance.plates[l].Coin_Price;
            _Plates[l].Unlocked = SaveData.Instance.plates[l].Unlocked;
        }
        // Only the first entry's isPlates is loaded; Awake calls this only with a non-empty saved
        // list, so index 0 exists there.
        for (int l = 0; l < 1; l++)
        {
            _Plates[l].isPlates = SaveData.Instance.plates[l].isPlates;
        }
    }
    public void UpdateStore()
    {
        for (int i = 0; i < _Plates.Count; i++)
        {
            if (_Plates[i].buyBtn && _Plates[i].Unlocked)
            {
                _Plates[i].buyBtn.gameObject.SetActive(false);
            }
            else if (_Plates[i].buyBtn && !_Plates[i].Unlocked)
            {
                int temp = i;
                _Plates[i].buyBtn.onClick.RemoveAllListeners();
                _Plates[i].buyBtn.onClick.AddListener(delegate
                {
                    buyPopup.SetActive(true);
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
                    buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate
                    {
                        BuyItem(temp);
                    });
                });
            }
            
            else if (_Plates[i].buyBtn == null && _Plates[i].Coin_Price <= 0)
            {
                BuyItem(i, false);
            }
        }
    }
    /// <summary>
    /// With showPopupMessages false, neither the popups nor buyBtn are touched, which lets
    /// UpdateStore use this for plates that have no buyBtn.
    /// </summary>
    public void BuyItem(int plate, bool showPopupMessages = true)
    {
        int coinsAmt = SaveData.Instance.Coins;
        int coinsToDeduct = _Plates[plate].Coin_Price;

        if (coinsAmt >= coinsToDeduct)
        {
            coinsAmt -= coinsToDeduct;
            _Plates[plate].Unlocked = true;
            if (showPopupMessages)
            {
                purchaseSuccessPopup.SetActive(true);
                _Plates[plate].buyBtn.gameObject.SetActive(false);
            }
        }
        else if (showPopupMessages)
        {
            NoCoinsPopup.SetActive(true);
        }
        // Saved on every outcome; on failure the coin balance is written back unchanged.
        SaveData.Instance.Coins = coinsAmt;
        SaveData.Instance.plates = _Plates;
        GSF_SaveLoad.SaveProgress();
        Debug.Log("Coins" + SaveData.Instance.Coins);
    }
    /// <summary>
    /// coinsAmt comes in as the bundle price, and the price of each plate already Unlocked is taken
    /// off it. Example: a bundle of 500 with owned plates costing 100 and 150 leaves 250; owned
    /// plates totalling 600 clamp it to 0.
    /// </summary>
    public void UnlockAllPlates(int coinsAmt)
    {
        // Set as soon as the offer opens, before the Buy button is pressed.
        _Plates[0].isPlates = true;
        int coinsToDeduct = coinsAmt;
        for (int i = 0; i < _Plates.Count; i++)
        {
            if(_Plates[i].Unlocked == true)
            {
                 coinsToDeduct = coinsToDeduct - _Plates[i].Coin_Price;
            }
        }
        // Plates owned past the bundle price make it free.
        coinsToDeduct = System.Math.Max(coinsToDeduct, 0);
        coinsAmt = coinsToDeduct;
        buyPopup.SetActive(true);
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
        // The lambda checks against coinsAmt and charges coinsToDeduct, which hold the same
        // reduced price. The balance is read at click time, not when the offer opened.
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(delegate
        {
            if (SaveData.Instance.Coins >= coinsAmt)
            {
                purchaseSuccessPopup.SetActive(true);
                for(int i = 0; i < _Plates.Count; i++)
                {
                    _Plates[i].Unlocked = true;
                    _Plates[i].isPlates = true;
                }
                // The loop above has just set isPlates on every plate, so the first plate's
                // unlocks_Plates object is hidden and its flag cleared before saving.
                if(_Plates[0].isPlates == true)
                {
                    _Plates[0].unlocks_Plates.gameObject.SetActive(false);
                    _Plates[0].isPlates = false;
                }
                SaveData.Instance.Coins -= coinsToDeduct;
                SaveData.Instance.plates = _Plates;
                UpdateStore();
                GSF_SaveLoad.SaveProgress();
                Debug.Log("Coins" + SaveData.Instance.Coins);
            }
            else
            {
               NoCoinsPopup.SetActive(true);
            }
        });
    }
}
