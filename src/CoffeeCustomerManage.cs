/*
 * Runs one customer's visit from placement to recycling. MoveToCounter records the slot and tweens
 * to it; on arrival MoodBarHandling starts the patience bar. Each frame Update drains moodtimer,
 * shows a mood sprite and MoodKey by band, and counts excited or satisfied customers once per
 * visit in GameManager; at the lowest band the customer leaves unserved. OnTriggerEnter takes
 * delivered items that match the order flags and pays coins at the current MoodKey.
 * OrderCountCheck raises OrderComplete when enough items have arrived, and the next Update counts
 * the sale and sends the customer out. Touching ResetWall hands the customer to
 * Coffeecustomerhandling.reset_customer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeeCustomerManage : MonoBehaviour
{
    public Transform OutPosition;
    /// <summary>
    /// True only between arriving at the counter and leaving; gates the patience drain.
    /// </summary>
    public bool mood;
    /// <summary>
    /// Patience, from 1 when full down to 0; reset_customer refills it to 1.
    /// </summary>
    public Image moodtimer;
    public Sprite[] moods;
    [HideInInspector]
    public int MoodKey;
    [HideInInspector]
    public bool Coffee_order;
    [HideInInspector]
    public bool Shake_order;

    [HideInInspector]
    public bool[] Cake_order;

    [HideInInspector]
    public bool[] Donut_order;
    public bool OrderComplete;

    /// <summary>
    /// Icon layout: 0 shake, 1 coffee, 2 to 4 donuts, 5 to 7 cakes.
    /// </summary>
    public GameObject[] order;
    /// <summary>
    /// Trigger handling runs only when this object's tag is "customer" followed by this number.
    /// </summary>
    public int customerTag_number;
    /// <summary>
    /// Items delivered for the current order, compared with orderCount and reset to 0 on
    /// completion.
    /// </summary>
    int counter;
    [HideInInspector]
    public int PlaceOccupiedIndex;
    public int CustomerOrderType;
    [HideInInspector]
    public Vector3 position;
    public static CoffeeCustomerManage instance;
    public GameObject coins;

    /// <summary>
    /// True from placement until reset_customer; PositionHandling skips such customers.
    /// </summary>
    public bool CustomerOccupied;
    // The mood band already counted on this visit; cleared when the customer reaches the counter.
    int countedBand = -1;
    // Start is called before the first frame update
    void Start()
    {
        // Captured before any tween moves the customer, so it holds the spawn point.
        position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        if (instance == null)
        {
            instance = this;
        }
        GetcustomerOrder();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (mood == true)
        {
            // A fixed step per frame, not scaled by frame time. From 1 down to 0.09 takes 9100
            // frames, about 150 s at 60 fps.
            moodtimer.fillAmount = moodtimer.fillAmount - 0.0001f;
            // A fill between two bands, such as 0.795, matches no branch and keeps the previous
            // sprite and MoodKey.
            if ((moodtimer.fillAmount <= 1.0f && moodtimer.fillAmount >= 0.8f))
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[0];
                MoodKey = 0;
                // Counted once per visit: countedBand remembers the band already counted.
                if (countedBand != 0)
                {
                    countedBand = 0;
                    GameManager.Instance.Customer_excitedCount = GameManager.Instance.Customer_excitedCount + 1;
                }
            }
            else if ((moodtimer.fillAmount <= 0.79f && moodtimer.fillAmount >= 0.69f))
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[1];
                MoodKey = 1;
            }
            else if ((moodtimer.fillAmount <= 0.68f && moodtimer.fillAmount >= 0.58f))
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[2];
                MoodKey = 2;
            }
            else if ((moodtimer.fillAmount <= 0.57f && moodtimer.fillAmount >= 0.4f))
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[3];
                MoodKey = 3;
                // Counted once per visit across this band and the next, as the excited count is
                // above.
                if (countedBand != 3)
                {
                    countedBand = 3;
                    GameManager.Instance.Customer_SatisfyCount = GameManager.Instance.Customer_SatisfyCount + 1;
                }

            }
            else if ((moodtimer.fillAmount <= 0.39f && moodtimer.fillAmount >= 0.1f))
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[4];
                MoodKey = 4;
                if (countedBand != 3)
                {
                    countedBand = 3;
                    GameManager.Instance.Customer_SatisfyCount = GameManager.Instance.Customer_SatisfyCount + 1;
                }
            }
            else if ((moodtimer.fillAmount <= 0.09f && moodtimer.fillAmount >= 0.0f))
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[5];
                MoodKey = 5;

                // Clearing mood first stops this branch from firing again next frame; the walk-out
                // is counted once.
                mood = false;
                moodtimer.fillAmount = 0f;
                OrderComplete = false;
                GameManager.Instance.Customer_Backcount1 = GameManager.Instance.Customer_Backcount1 + 1;
                MoveOut(PlaceOccupiedIndex);
            }

        }
        // Set by OrderCountCheck inside a trigger and handled here, cleared first, so the sale is
        // counted and MoveOut runs once.
        if(OrderComplete==true)
        {
          OrderComplete = false;
          GameManager.Instance.Customer_count1 = GameManager.Instance.Customer_count1 + 1;
          Debug.Log("customer complete: "+ GameManager.Instance.Customer_count1);
          Coins_ManagmentCoffe.instance.coins.text = SaveData.Instance.Coins.ToString();
          mood = false;

          // A served customer leaves showing the happiest sprite; the coins were already paid at
          // each delivery's MoodKey.
          this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[0];
          MoodKey = 0;
          MoveOut(PlaceOccupiedIndex);

        }
    }
    /// <summary>
    /// The slot is marked occupied at once, but the patience drain starts only when iTween calls
    /// MoodBarHandling by name at the end of the one-second move.
    /// </summary>
    public void MoveToCounter(Transform Customerposition,int val)
    {
        PlaceOccupiedIndex = val;
        iTween.MoveTo(this.gameObject, iTween.Hash("x",Customerposition.position.x,"y",Customerposition.position.y,"z",Customerposition.position.z,"time",1.0f, "easetype", iTween.EaseType.linear,"oncomplete","MoodBarHandling"));
        this.gameObject.GetComponent<CoffeeCustomerManage>().CustomerOccupied = true;
        CoffeeCustomerData.instance.PositionOccupied[val] = true;
    }

    public void MoodBarHandling()
    {
        mood=true;
        // Clearing the counted band lets this visit's excited and satisfied counts happen again
        // after recycling.
        countedBand = -1;
        iTween.Stop(this.gameObject);
    }
    /// <summary>
    /// Slot remembered for the ResetWall trigger, which passes it to reset_customer to free it.
    /// </summary>
    int leavingSlot;
    public void MoveOut(int value)
    {
        leavingSlot = value;
        // levelCheck runs on every departure, served or not.
        LevelManager_Coffee.instance.levelCheck();
        StartCoroutine("delayTime");        
    }
    IEnumerator delayTime()
    {
        // The 1.5 s pause keeps the coin effect visible before it is hidden and the customer walks
        // to OutPosition.
        yield return new WaitForSeconds(1.5f);
        coins.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", OutPosition.position.x, "y", OutPosition.position.y, "z", OutPosition.position.z, "time", 1.5f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Only raises flags and never clears them, so after reset_customer the order is rebuilt from
    /// the icons still active. Example: icons 0 and 3 active give Shake_order and Donut_order[1].
    /// </summary>
    public void GetcustomerOrder()
    {
        if (order[0].gameObject.activeSelf)
        {
            Shake_order = true;
        }
        if (order[1].gameObject.activeSelf)
        {
            Coffee_order = true;
        }
        for (int i = 2; i < 5; i++)
        {
            if (order[i].gameObject.activeSelf)
            {
                Donut_order[i - 2] = true;
            }
            
        }
        for (int i = 5; i < 8; i++)
        {
            if (order[i].gameObject.activeSelf)
            {
                Cake_order[i - 5] = true;
            }
            
        }
        
    }
    /// <summary>
    /// Hides the delivered icon by setting alpha to 0 while keeping it active, so GetcustomerOrder
    /// still sees it later. The order completes when count equals orderCount on the
    /// Coffeecustomerhandling found in obj's parents. With orderCount 2, the first delivery returns
    /// false and the second plays the sounds, shows coins and sets OrderComplete.
    /// </summary>
    public bool OrderCountCheck(int count, GameObject obj,int orderVal)
    {
        order[orderVal].GetComponent<Image>().color = new Color(255, 255, 255, 0.0f);
        Coins_ManagmentCoffe.instance.coins.text =SaveData.Instance.Coins.ToString();
        if (count == obj.GetComponentInParent<Coffeecustomerhandling>().orderCount)
        {
            Sounds_Coffeeshop.instance.CoinsSounds.GetComponent<AudioSource>().Play();
            coins.SetActive(true);            
            OrderComplete = true;
            Sounds_Coffeeshop.instance.OrderDeliver.GetComponent<AudioSource>().Play();
            return true;
        }
        return false;
    }

    public void OnTriggerEnter(Collider col)
    {
        if (this.gameObject.transform.CompareTag("customer"+customerTag_number))
        {
            for (int i = 0; i < Donut_order.Length; i++)
            {
                // Donut i is recognised by the tag "Donut" plus i and fills icon i + 2.
                if ((Donut_order[i]==true) && (col.gameObject.transform.CompareTag("Donut" + i)) )
                {
                   int val = i + 2;
                   counter = counter + 1;
                   if (GameManager.Instance.CurrentLevel == 1)
                    {
                         if (col.GetComponent<Donut_working>().donut_bg == true)
                        {
                            col.GetComponent<Donut_working>().t4.SetActive(false);
                            col.GetComponent<Donut_working>().t5.SetActive(true);
                            col.GetComponent<Donut_working>().donut_bg = false;
                        }
                    }
                   WorkButton.instance.DonutReset(col.gameObject);                  
                                  
                   // The payout gets MoodKey as it is at this moment of delivery.
                   Coins_ManagmentCoffe.instance.CoinsOnPurchasing(col.gameObject,MoodKey, GameManager.Instance.DonutTagNumber);
                   
                   // Clearing the flag stops a second donut of the same kind from counting.
                   Donut_order[i] = false;
                   bool Datacheck = OrderCountCheck(counter, this.gameObject,val);
                   if (Datacheck==true)
                    {
                        counter = 0;
                    }

                } 
            } 
            if (Shake_order==true)
            {
                if (col.gameObject.transform.CompareTag("Shake"))
                {
                    Shake_order = false;
                    counter = counter + 1;
                    Debug.Log("bolo "+col.GetComponent<ShakeMaking>().shaked_donut);
                    if (GameManager.Instance.CurrentLevel == 1)
                    {
                        if (col.GetComponent<ShakeMaking>().shaked_donut == true)
                        {
                            Debug.Log("Ajj");
                            col.GetComponent<ShakeMaking>().t10.SetActive(false);
                            col.GetComponent<ShakeMaking>().shaked_donut = false;
                        }
                    }
                    // Hiding the shake and its collider keeps it from triggering again before
                    // TestShakeReset returns it.
                    col.gameObject.GetComponent<Image>().enabled = false;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    
                    
                    Coins_ManagmentCoffe.instance.CoinsOnPurchasing(col.gameObject, MoodKey,0);
                    
                    ShakeMaking.instance.TestShakeReset(col.gameObject);
                    bool Datacheck = OrderCountCheck(counter, this.gameObject, 0);
                    if (Datacheck==true)
                    {
                        counter = 0;
                    }

                }
            }

            if (Coffee_order==true)
            {
                if(col.gameObject.transform.CompareTag("Coffee"))
                {
                    Coffee_order = false;
                    counter = counter + 1;               
                    if (GameManager.Instance.CurrentLevel == 1)
                    {
                        if (col.GetComponent<CoffeeMaking>().coffed_donut == true)
                        {
                            col.GetComponent<CoffeeMaking>().t8.SetActive(false);
                            col.GetComponent<CoffeeMaking>().t9.SetActive(true);
                            col.GetComponent<CoffeeMaking>().coffed_donut = false;
                        }
                    }
                    col.gameObject.GetComponent<Image>().enabled = false;
                    
                    
                    // juice_give sends the glass back to the machine after a second.
                    col.gameObject.GetComponent<CoffeeMaking>().juice_give();
                    Coins_ManagmentCoffe.instance.CoinsOnPurchasing(col.gameObject, MoodKey,0);

                    
                    bool Datacheck = OrderCountCheck(counter, this.gameObject, 1);
                    if (Datacheck==true)
                    {
                        counter = 0;
                    }
                }

            }
                

            // The break allows at most one cake per trigger.
            for (int i = 0; i < Cake_order.Length; i++)
            {
                if ((Cake_order[i]==true) && (col.gameObject.transform.CompareTag("Cake" + i)) )
                {
                    // Cake i uses icon slot i + 5, which matches the layout in GetcustomerOrder.
                    int val = i + 5;
                    counter = counter + 1;
                     if (GameManager.Instance.CurrentLevel == 1)
                    {
                         if (col.GetComponent<CakePlatting>().donut_cake == true)
                            {
                            col.GetComponent<CakePlatting>().t7.SetActive(false);
                            col.GetComponent<CakePlatting>().t8.SetActive(true);
                            col.GetComponent<CakePlatting>().donut_cake = false;
                        }
                    }
                    CakePlatting.instance.TestReset(col.gameObject); 
                  
                  
                    Coins_ManagmentCoffe.instance.CoinsOnPurchasing(col.gameObject, MoodKey, GameManager.Instance.CakeTagNumber);
                    
                    bool Datacheck = OrderCountCheck(counter, this.gameObject, val);
                    // OrderCountCheck reads no order flags, so clearing this one after it gives
                    // the same result.
                    Cake_order[i]= false;
                    if (Datacheck==true)
                    {
                        counter = 0;
                    }
                    break;
                
                }
            }
            // The exit path's wall recycles the customer for another visit.
            if(col.gameObject.CompareTag("ResetWall"))
            {
                Coffeecustomerhandling.instance.reset_customer(this.gameObject,leavingSlot);
                
            }
        }

    }
       
    
}
