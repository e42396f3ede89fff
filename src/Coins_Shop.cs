using UnityEngine;
using UnityEngine.UI;

public class Coins_Shop : MonoBehaviour
{

    //We are just assigning the values to the texts in UI.

    [Header("Data")]
    public Text Coins;
    public Text Gems;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Runs after every Update, so balance changes show on the frame they happen.
        UpdateCoins();
    }
    public void UpdateCoins()
    {
        Coins.text = SaveData.Instance.Coins.ToString();
        Gems.text = SaveData.Instance.Gems.ToString();


    }
}
