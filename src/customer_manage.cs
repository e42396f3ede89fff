/*
 * Runs one customer from arrival to departure. MoveToCounter walks the customer to a counter slot,
 * and when the walk ends the mood bar starts to drain every frame. The bar's fill picks a face
 * sprite and MoodKey, and MoodKey is passed to the coin payout. The order is read at Start from
 * which order icons are active. Food arrives as trigger hits from tagged objects: each match
 * clears its order flag, pays coins and hides its icon. Once the count of delivered items equals
 * customer_handling.orderCount, the next Update sends the customer away. A customer also leaves
 * when the bar runs out. Either way MoveOut runs, and a later hit on ResetWall hands the slot back
 * to customer_handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class customer_manage : MonoBehaviour
{
    [Header("Tags Data")]
    public string tags;
    public Transform OutPosition;
    public bool mood;
    public Image moodtimer;
    public Sprite[] moods;
    public int MoodKey;
    public bool chicken_order;
    public bool fries_order;
    /// <summary>
    /// Order slots 3–5 map to sandwich_order[0..2], and slots 6–19 map to burger_order[0..13]. So
    /// order needs at least 20 entries, sandwich_order at least 3 and burger_order at least 14.
    /// </summary>
    public bool[] sandwich_order;
    public bool[] burger_order;
    public bool coke_order;
    public bool OrderComplete;
    public GameObject[] order;
    public int customerTag_number;
    /// <summary>
    /// Counter slot given by MoveToCounter; it is passed to MoveOut when the customer leaves.
    /// </summary>
    public int PlaceOccupiedIndex;
    public Vector3 position;
    public GameObject coins;
    public bool CustomerOccupied;
    /// <summary>
    /// Number of items delivered so far for the current order. It goes back to 0 when
    /// OrderCountCheck reports the order complete.
    /// </summary>
    int counter;

    public int CustomerOrderType;

    public _CustomerPizzaHandler pizzaCustomer;

    /// <summary>
    /// Holds the first customer to run Start; later customers do not replace it.
    /// </summary>
    public static customer_manage instance;
    /// <summary>
    /// Slot stored by MoveOut and handed to reset_customer when ResetWall is hit.
    /// </summary>
    int leavingSlot;

    // Start is called before the first frame update
    void Start()
    {
        position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);

        if (instance == null)
        {
            instance = this;
        }

        // The order is read once, here, so the order icons must already be active when this Start
        // runs.
        GetcustomerOrder();
    }

    // Update is called once per frame
    void Update()
    {
        if (mood == true)
        {
            // Drains 0.0001 per frame, so patience depends on frame rate. A full bar lasts 10000
            // frames, about 167 seconds at 60 fps.
            moodtimer.fillAmount = moodtimer.fillAmount - 0.0001f;

            // The bands leave small gaps, such as values between 0.79 and 0.8. A fill in a gap,
            // for example 0.795, matches no band and keeps the previous sprite and MoodKey.
            if (moodtimer.fillAmount <= 1f && moodtimer.fillAmount >= .8f)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[0];
                MoodKey = 0;
            }

            else if (moodtimer.fillAmount <= .79f && moodtimer.fillAmount >= .69f)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[1];
                MoodKey = 1;
            }

            else if (moodtimer.fillAmount <= .68f && moodtimer.fillAmount >= .58f)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[2];
                MoodKey = 2;
            }

            else if (moodtimer.fillAmount <= .57f && moodtimer.fillAmount >= .4f)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[3];
                MoodKey = 3;
            }

            else if (moodtimer.fillAmount <= .39f && moodtimer.fillAmount >= .1f)
            {
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[4];
                // Started only when not already playing, so the clip plays through.
                if (!Sounds.instance.Angry.GetComponent<AudioSource>().isPlaying)
                    Sounds.instance.Angry.GetComponent<AudioSource>().Play();
                MoodKey = 4;
            }

            else if (moodtimer.fillAmount <= .09f && moodtimer.fillAmount >= 0f)
            {
                // The last band ends the wait and counts the customer as lost in
                // Customer_Backcount. Clearing OrderComplete stops the completion branch below
                // from also running this frame.
                this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[5];
                MoodKey = 5;
                mood = false;
                Sounds.instance.Angry.GetComponent<AudioSource>().Stop();
                moodtimer.fillAmount = 0f;
                OrderComplete = false;
                GameManager.Instance.Customer_Backcount = GameManager.Instance.Customer_Backcount + 1;
                MoveOut(PlaceOccupiedIndex);
            }
        }

        // Runs once per completed order, because the flag is cleared at once. It counts a served
        // customer, refreshes the coin text and resets the face to the happiest sprite before
        // leaving.
        if (OrderComplete == true)
        {
            OrderComplete = false;
            GameManager.Instance.Customer_count = GameManager.Instance.Customer_count + 1;
            Debug.Log("customer complete: " + GameManager.Instance.Customer_count);
            Coins_Managment.instance.coins.text = SaveData.Instance.Coins.ToString();
            mood = false;
            this.gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[0];
            MoodKey = 0;
            MoveOut(PlaceOccupiedIndex);
        }
    }

    /// <summary>
    /// The slot is marked occupied right away, before the 1-second linear walk ends. iTween calls
    /// MoodBarHandling by name when the walk finishes, so the mood bar only drains after arrival.
    /// </summary>
    public void MoveToCounter(Transform Customerposition, int val)
    {
        PlaceOccupiedIndex = val;
        iTween.MoveTo(this.gameObject, iTween.Hash("x", Customerposition.position.x, "y", Customerposition.position.y, "z", Customerposition.position.z, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "MoodBarHandling"));
        this.gameObject.GetComponent<customer_manage>().CustomerOccupied = true;
        CustomerData.instance.PositionOccupied[val] = true;
        Sounds.instance.CharacterAppear.GetComponent<AudioSource>().Play();
    }

    public void MoodBarHandling()
    {
        mood = true;
        // Stops any tween still running on this object once the customer has arrived.
        iTween.Stop(this.gameObject);
    }

    /// <summary>
    /// levelCheck runs as soon as the customer starts leaving, before the exit walk.
    /// </summary>
    public void MoveOut(int value)
    {
        leavingSlot = value;
        LevelManager.instance.levelCheck();
        StartCoroutine("delayTime");

    }

    /// <summary>
    /// The 1.5-second pause keeps the coins visible. The coins are then hidden and the customer
    /// walks to OutPosition over 1.5 seconds.
    /// </summary>
    IEnumerator delayTime()
    {
        yield return new WaitForSeconds(1.5f);
        coins.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", OutPosition.position.x, "y", OutPosition.position.y, "z", OutPosition.position.z, "time", 1.5f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Maps icons to flags: slot 0 is chicken, 1 is fries and 2 is coke. Slots 3–5 are sandwich
    /// types 0–2, and slots 6–19 are burger types 0–13. For example, an active order[8] sets
    /// burger_order[2]. Flags are only ever set here, never cleared.
    /// </summary>
    public void GetcustomerOrder()
    {
        if (order[0].gameObject.activeSelf == true)
        {
            chicken_order = true;
        }
        if (order[1].gameObject.activeSelf == true)
        {
            fries_order = true;
        }
        if (order[2].gameObject.activeSelf == true)
        {
            coke_order = true;
        }


        for (int i = 3; i < 6; i++)
        {
            if (order[i].gameObject.activeSelf == true)
            {
                sandwich_order[i - 3] = true;
            }
        }
        for (int i = 6; i < 20; i++)
        {
            if (order[i].gameObject.activeSelf == true)
            {
                burger_order[i - 6] = true;
            }
        }
    }

    /// <summary>
    /// The icon is hidden by setting its alpha to 0; the object stays active. The order is complete
    /// when count equals orderCount on the customer_handling found on obj or its parents. For
    /// example, with orderCount 3, the third delivery returns true and the caller resets counter.
    /// </summary>
    public bool OrderCountCheck(int count, GameObject obj, int orderVal)
    {
        Debug.Log("order name: " + order[orderVal].name + " val: " + orderVal);
        order[orderVal].GetComponent<Image>().color =  new Color(255, 255, 255, 0);
        Coins_Managment.instance.coins.text = SaveData.Instance.Coins.ToString();
        if (count == obj.GetComponentInParent<customer_handling>().orderCount)
        {
            Sounds.instance.CoinsSounds.GetComponent<AudioSource>().Play();
            coins.SetActive(true);
            OrderComplete = true;
            Sounds.instance.OrderDeliver.GetComponent<AudioSource>().Play();
            return true;
        }
        return false;

    }

    /// <summary>
    /// Frees the burger's plate by object name: b1 frees plates[0], b2 frees plates[1] and b3 frees
    /// plates[2]. Any other name frees no plate.
    /// </summary>
    public void BurgerTypes(GameObject col)
    {
        col.gameObject.SetActive(false);
        col.gameObject.GetComponent<burger_platting>().burger_bunPlated = false;
        col.gameObject.GetComponent<burger_platting>().kabab_Plated = false;

        if (col.gameObject.name == "b1")
        {
            burger_making.instance.plates[0].GetComponent<platting_food>().plate_occupied = false;
        }

        if (col.gameObject.name == "b2")
        {
            burger_making.instance.plates[1].GetComponent<platting_food>().plate_occupied = false;
        }

        if (col.gameObject.name == "b3")
        {
            burger_making.instance.plates[2].GetComponent<platting_food>().plate_occupied = false;
        }
    }

    /// <summary>
    /// Reacts only while this object carries the tag "customer" plus customerTag_number. Each food
    /// block also needs the colliding object's own tag, so one hit matches at most one kind of
    /// food.
    /// </summary>
    public void OnTriggerEnter(Collider col)
    {
        if (transform.CompareTag("customer" + customerTag_number))
        {
            // Only the burger type currently held in GameManager.BurgerTagNumber is checked. For
            // example, number 2 needs a "Burger2" object and clears burger_order[2].
            if (burger_order[GameManager.Instance.BurgerTagNumber] && col.gameObject.transform.CompareTag("Burger" + GameManager.Instance.BurgerTagNumber))
            {
                // Converts the burger type back to its order slot; type 2 becomes order[8].
                int ord = GameManager.Instance.BurgerTagNumber + 6;

                counter = counter + 1;
                BurgerTypes(col.gameObject);
                burger_platting.instance.reset(col.gameObject);
                Coins_Managment.instance.CoinsOnPurchasing(col.gameObject, MoodKey, GameManager.Instance.BurgerTagNumber);
                burger_order[ord - 6] = false;
                bool counted = OrderCountCheck(counter, this.gameObject, ord);
                if (counted == true)
                    counter = 0;
            }
            if (chicken_order)
            {
                if (col.gameObject.transform.CompareTag("chicken"))
                {
                    chicken_order = false;
                    counter = counter + 1;
                    col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                    col.gameObject.GetComponent<cooked_work>().timer.fillAmount = 0;
                    col.gameObject.GetComponent<Image>().enabled = false;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Coins_Managment.instance.CoinsOnPurchasing(col.gameObject, MoodKey, 0);
                    col.gameObject.GetComponent<cooked_work>().ResetChicken(col.gameObject);
                    var value = OrderCountCheck(counter, this.gameObject, 0);
                    if (value == true)
                        counter = 0;
                }
            }
            if (fries_order)
            {
                if (col.gameObject.transform.CompareTag("fries"))
                {
                    fries_order = false;
                    counter = counter + 1;
                    // Level-1 tutorial step, done once because chips_burger is cleared. It swaps
                    // hint t6 for t7 and enables dragging of the coke.
                    if (GameManager.Instance.CurrentLevel == 1 && col.GetComponent<cooked_work>().chips_burger == true)
                    {
                        col.GetComponent<cooked_work>().t6.SetActive(false);
                        col.GetComponent<cooked_work>().t7.SetActive(true);
                        col.GetComponent<cooked_work>().chips_burger = false;
                        col.GetComponent<cooked_work>().coke_drag.GetComponent<DragWork>().enabled = true;
                    }

                    col.gameObject.GetComponent<Image>().enabled = false;
                    col.gameObject.GetComponent<BoxCollider>().enabled = false;
                    Coins_Managment.instance.CoinsOnPurchasing(col.gameObject, MoodKey, 0);
                    col.gameObject.GetComponent<cooked_work>().ResetFries(col.gameObject);
                    var value = OrderCountCheck(counter, this.gameObject, 1);
                    if (value == true)
                        counter = 0;
                }
            }
            if (coke_order)
            {
                if (col.gameObject.transform.CompareTag("coke"))
                {
                    coke_order = false;
                    counter = counter + 1;
                    if (GameManager.Instance.CurrentLevel == 1 && col.GetComponent<juice_making>().burger_coke == true)
                    {
                        col.GetComponent<juice_making>().t7.SetActive(false);
                        col.GetComponent<juice_making>().burger_coke = false;

                    }
                    col.gameObject.GetComponent<Image>().enabled = false;
                    // juice_give clears the glass's waiting state and starts its timed return to
                    // the juicer.
                    col.gameObject.GetComponent<juice_making>().juice_give();
                    Coins_Managment.instance.CoinsOnPurchasing(col.gameObject, MoodKey, 0);
                    var value = OrderCountCheck(counter, this.gameObject, 2);
                    if (value == true)
                        counter = 0;
                }
            }
            // Only the sandwich type held in GameManager.SandwichTagNumber is checked. For
            // example, type 1 needs a "Sandwich1" object and maps to order[4].
            if (sandwich_order[GameManager.Instance.SandwichTagNumber])
            {
                if (col.gameObject.transform.CompareTag("Sandwich" + GameManager.Instance.SandwichTagNumber))
                {
                    int ord = GameManager.Instance.SandwichTagNumber + 3;
                    counter = counter + 1;

                    if (GameManager.Instance.CurrentLevel == 1 && col.GetComponent<sandwich_platting>().burger == true)
                    {
                        col.GetComponent<sandwich_platting>().t4.SetActive(false);
                        col.GetComponent<sandwich_platting>().t5.SetActive(true);
                        col.GetComponent<sandwich_platting>().burger = false;
                        col.GetComponent<sandwich_platting>().Fries_btn.GetComponent<Button>().enabled = true;
                    }

                    // SandwichTypes frees the plate. reset then moves the sandwich back and clears
                    // its tag, sprite and sauces.
                    SandwichTypes(col.gameObject);
                    sandwich_platting.instance.reset(col.gameObject);
                    Coins_Managment.instance.CoinsOnPurchasing(col.gameObject, MoodKey, GameManager.Instance.SandwichTagNumber);
                    var value = OrderCountCheck(counter, this.gameObject, ord);
                    sandwich_order[ord - 3] = false;
                    if (value == true)
                        counter = 0;
                }
            }

            // Hit at the end of the exit walk. It returns this customer to customer_handling along
            // with the slot saved by MoveOut.
            if (col.gameObject.CompareTag("ResetWall"))
            {
                customer_handling.instance.reset_customer(this.gameObject, leavingSlot);
            }
        }
    }


    /// <summary>
    /// The match ignores order. The topping counts must be equal, and each recipe topping must
    /// appear in the delivered list. It uses the _CustomerPizzaHandler found on this object or its
    /// children.
    /// </summary>
    public bool VerifiedPizzaOrder(Pizza deliveredPizza)
    {
      _CustomerPizzaHandler pizzaToDeliver = GetComponentInChildren<_CustomerPizzaHandler>();
        if (deliveredPizza.AddedToping.Count == pizzaToDeliver._pizzaRecipie.toppings.Length)
        {
            for (int i = 0; i < pizzaToDeliver._pizzaRecipie.toppings.Length; i++)
            {
                if (! deliveredPizza.AddedToping.Contains(pizzaToDeliver._pizzaRecipie.toppings[i]))
                {
                    return false;
                }
            }
            return true;
        }
        Debug.Log("Delivered Pizza isn't valid!");
        return false;
    }

    /// <summary>
    /// Frees the plate by sandwich name: s1 frees plates[0], s3 frees plates[1] and s5 frees
    /// plates[2].
    /// </summary>
    public void SandwichTypes(GameObject col)
    {
        col.SetActive(false);
        col.GetComponent<sandwich_platting>().sandwich_bunPlated = false;
        col.GetComponent<sandwich_platting>().sausage_Plated = false;
        if (col.gameObject.name == "s1")
        {
            sandwich_making.instance.plates[0].GetComponent<platting_food>().plate_occupied = false;
        }

        if (col.gameObject.name == "s3")
        {
            sandwich_making.instance.plates[1].GetComponent<platting_food>().plate_occupied = false;
        }

        if (col.gameObject.name == "s5")
        {
            sandwich_making.instance.plates[2].GetComponent<platting_food>().plate_occupied = false;
        }
    }

}
