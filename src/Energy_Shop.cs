using UnityEngine;
using UnityEngine.UI;

public class Energy_Shop : MonoBehaviour
{
    [Header("Data")]
    public Text Coins;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        UpdateCoins();
    }

    public void UpdateCoins()
    {
        // 5 is the energy cap shown. At 5 or more the label reads MAX instead of a count.
        if(GameManager.Instance.Energy < 5)
        {
            Coins.text = GameManager.Instance.Energy.ToString() + " / 5"; 
        }
        else
        {
            Coins.text = "MAX";
        }
    }
}
