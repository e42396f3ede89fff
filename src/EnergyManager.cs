/*
 * Shows the player's coins every frame and sells one energy through a confirm popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnergyManager : MonoBehaviour
{
    [Header("Data")]
    public Text Coins;

    public GameObject buyPopup;
    public GameObject NoCoinsPopup;
    public GameObject purchaseSuccessPopup;
    public GameObject EnergyRecharged;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        UpdateCoins();
    }

    /// <summary>
    /// Removing old listeners before adding the new one keeps repeated opens from stacking
    /// purchases on the Buy button.
    /// </summary>
    public void Energy_1000(int value)
    {
        buyPopup.SetActive(true);
        //Buy button listener
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.RemoveAllListeners();
        buyPopup.transform.GetChild(0).Find("Buy").GetComponent<Button>().onClick.AddListener(() =>
        {
            // The balance is checked against 1000, while value is the amount deducted. Exactly
            // 1000 coins counts as enough; any lower balance opens NoCoinsPopup.
            if (SaveData.Instance.Coins >= 1000 )
            {
                SaveData.Instance.Coins -= value;
                ++GameManager.Instance.Energy;
                GameManager.Instance.SaveEnergy();
                purchaseSuccessPopup.SetActive(true);
            }
            else if(SaveData.Instance.Coins <= 1000)
            { 
                NoCoinsPopup.SetActive(true);
            }
            else
            {
                EnergyRecharged.SetActive(true);
            }

        });

    }

    public void UpdateCoins()
    {
        Coins.text = SaveData.Instance.Coins.ToString();
    }
}
