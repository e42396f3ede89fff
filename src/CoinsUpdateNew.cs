using UnityEngine;
using UnityEngine.UI;

public class CoinsUpdateNew : MonoBehaviour
{

    public Text TotalCoins;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Refreshes the label after all Update calls, so coin changes made earlier in the same frame
    /// are shown.
    /// </summary>
    void LateUpdate()
    {
        UpdateCoins();
    }
    public void UpdateCoins()
    {
        TotalCoins.text = "Coins : " + SaveData.Instance.Coins.ToString();
    }

}
