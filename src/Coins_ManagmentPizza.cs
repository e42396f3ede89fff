/*
 * Awards coins when an order object is served, and can end the game on a poor result.
 * CoinsOnPurchasing picks the item's price field from the object's tag. It adds that price plus
 * tip minus the mood key to SaveData's coin total, then shows the new total in the coins label.
 * For burger, coke, fries and sandwich, a tip minus mood of zero or less calls
 * GameManager.GameLoose(0) when the current level is in a fixed list; chicken has no such check.
 * The first instance to run Start becomes the shared static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins_ManagmentPizza : MonoBehaviour
{
    /// <summary>
    /// Base bonus that the mood key reduces; the reduced value can go negative and then brings the
    /// payment below the item price.
    /// </summary>
    public int tip;
    public int SandwichCoins;
    public int burgerCoins;
    public int friesCoins;
    public int cokeCoins;
    public int chickenCoins;
    /// <summary>
    /// Label that is rewritten with the full saved coin total after each payment, not with the
    /// amount just earned.
    /// </summary>
    public Text coins;
    /// <summary>
    /// Set only by the first instance whose Start runs; later instances leave it pointing at the
    /// first one.
    /// </summary>
    public static Coins_ManagmentPizza instance;
    // Start is called before the first frame update
    void Start()
    {
        if(instance == null)
        {
            instance = this;
        }      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only mood keys 0 to 4 pay anything: each loop looks for i equal to moodkey, so any other
    /// value leaves coins unchanged. The tags tested all differ, so at most one branch runs for a
    /// given object. Burger and sandwich tags carry TagNumber as a suffix; for example, TagNumber 2
    /// matches "Burger2".
    /// </summary>
    public void CoinsOnPurchasing(GameObject OrderObject, int moodkey, int TagNumber)
    {
       

            if (OrderObject.transform.CompareTag("Burger" + TagNumber))
            {
                for (int i = 0; i < 5; i++)
                {
                    if (moodkey == i)
                    {

                        // With burgerCoins 10, tip 3 and moodkey 1 this adds 12. With tip 1 and
                        // moodkey 2 it adds 9, and the check below sees -1.
                        SaveData.Instance.Coins = SaveData.Instance.Coins + burgerCoins + (tip - i);
                        coins.text = SaveData.Instance.Coins.ToString();
                    // The coins are added before this check, so a serve that leads to a loss still
                    // pays.
                    if ((tip - i) <= 0)
                    {
                        // The loss applies only on the listed levels; on any other level a low tip
                        // only reduces the payment.
                        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 36)
                        {
                            GameManager.Instance.GameLoose(0);
                        }
                    }
                    break;
                    }
                }
            }
            // Pays by the same formula as the other items, but never triggers a loss, however low
            // tip minus mood becomes.
            if (OrderObject.transform.tag == "chicken")
            {
                for (int i = 0; i < 5; i++)
                {
                    if (moodkey == i)
                    {

                        SaveData.Instance.Coins = SaveData.Instance.Coins + chickenCoins + (tip - i);
                        coins.text = SaveData.Instance.Coins.ToString();
                        Debug.Log(tip);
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
                    if ((tip - i) <= 0)
                    {
                        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 36)
                        {
                            GameManager.Instance.GameLoose(0);
                        }
                    }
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
                    if ((tip - i) <= 0)
                    {
                        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 36)
                        {
                            GameManager.Instance.GameLoose(0);
                        }
                    }
                    break;
                    }
                }
            }
            // Same payment and loss rule as the burger branch, using SandwichCoins and the
            // "Sandwich" tag prefix.
            if (OrderObject.transform.CompareTag("Sandwich" + TagNumber))
            {
                for (int i = 0; i < 5; i++)
                {
                    if (moodkey == i)
                    {

                        SaveData.Instance.Coins = SaveData.Instance.Coins + SandwichCoins + (tip - i);
                        coins.text = SaveData.Instance.Coins.ToString();
                    if ((tip - i) <= 0)
                    {
                        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 36)
                        {
                            GameManager.Instance.GameLoose(0);
                        }
                    }
                    break;
                    }
                }
            }          
        
    }
   
}
