/*
 * Credits the player's saved coin balance when an order is served and shows the new total in the
 * coins text. CoinsOnPurchasing picks the per-item price field from the served object's tag, adds
 * tip reduced by the mood key, writes the sum into SaveData.Instance.Coins and refreshes the
 * label. instance is a static handle set in Start by the first component to start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins_Managment : MonoBehaviour
{
    public int tip;
    public int SandwichCoins;
    public int burgerCoins;
    public int friesCoins;
    public int cokeCoins;
    public int chickenCoins;
    public Text coins;
    /// <summary>
    /// Assigned in Start rather than Awake, so it is still null for callers that run before the
    /// first Coins_Managment starts; later copies leave it unchanged.
    /// </summary>
    public static Coins_Managment instance;

    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void CoinsOnPurchasing(GameObject OrderObject, int moodkey, int TagNumber)
    {

        // Burger and sandwich tags carry the TagNumber suffix, so TagNumber 3 matches "Burger3";
        // chicken, coke and fries are compared with fixed tags.
        if (OrderObject.transform.CompareTag("Burger" + TagNumber))
        {
            // The loop only accepts moodkey values 0 to 4 and adds tip minus that value; any other
            // moodkey adds nothing. Example: burgerCoins 10, tip 5, moodkey 2 gives 10 + (5 - 2) =
            // 13 coins.
            for (int i = 0; i < 5; i++)
            {
                if (moodkey == i)
                {
                    SaveData.Instance.Coins = SaveData.Instance.Coins + burgerCoins + (tip - i);
                    coins.text = SaveData.Instance.Coins.ToString();
                    break;
                }
            }
        }
        if (OrderObject.transform.tag == "chicken")
        {
            for (int i = 0; i < 5; i++)
            {
                if (moodkey == i)
                {
                    SaveData.Instance.Coins = SaveData.Instance.Coins + chickenCoins + (tip - i);
                    coins.text = SaveData.Instance.Coins.ToString();
                    break;
                }
            }
        }
        if (OrderObject.transform.tag == "coke")
        {
            for (int i = 0; i < 5; i++)
            {
                if (moodkey == i)
                {
                    SaveData.Instance.Coins = SaveData.Instance.Coins + cokeCoins + (tip - i);
                    coins.text = SaveData.Instance.Coins.ToString();
                    break;
                }
            }
        }
        if (OrderObject.transform.tag == "fries")
        {
            for (int i = 0; i < 5; i++)
            {
                if (moodkey == i)
                {
                    SaveData.Instance.Coins = SaveData.Instance.Coins + friesCoins + (tip - i);
                    coins.text = SaveData.Instance.Coins.ToString();
                    break;
                }
            }
        }
        if (OrderObject.transform.CompareTag("Sandwich" + TagNumber))
        {
            for (int i = 0; i < 5; i++)
            {
                if (moodkey == i)
                {
                    SaveData.Instance.Coins = SaveData.Instance.Coins + SandwichCoins + (tip - i);
                    coins.text = SaveData.Instance.Coins.ToString();
                    break;
                }
            }
        }
    }

}
