/*
 * Runs one customer at a counter slot, from arrival through ordering, mood and departure.
 * MoveToCounter tweens it to the slot, and the end of that tween calls MoodBarHandling, which
 * starts the per-frame mood drain in Update that sets the face sprite and MoodKey. Food arrives
 * through OnTriggerEnter; each accepted item raises counter and goes through OrderCountCheck,
 * which hides its icon and sets OrderComplete once counter reaches orderCount. Timeout or
 * completion then calls MoveOut, which walks the customer to OutPosition, and a later ResetWall
 * contact hands leavingSlot to reset_customer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class customer_managerPizza : MonoBehaviour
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
    public bool[] sandwich_order;
    public bool[] burger_order;
    public bool coke_order;
    public bool OrderComplete;
    public GameObject[] order;
   
    public int customerTag_number;
    public int PlaceOccupiedIndex;
    public Vector3 position;
    public GameObject coins;
    public bool CustomerOccupied;
    int counter;
    public int CustomerOrderType;

    public _CustomerPizzaHandler pizzaCustomer;
    // Start is called before the first frame update
    public static customer_managerPizza instance;
    void Start()
    {
        // Records where the customer stood at Start as a value copy, which the tweens that move
        // the object later do not change.
        position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
        // Only the first customer to run Start claims the static instance; later customers leave
        // it pointing at that first one.
        if (instance == null)
        {
            instance = this;
        }
        // Order flags are read once, from the icons active at Start, so an icon switched on later
        // is not picked up here.
        GetcustomerOrder();
       
    }

    // Update is called once per frame

    int leavingSlot;

    void Update()
    {
        if (mood)
        {
            // The bar loses 0.0001 of fill per frame, so its speed depends on frame rate: from
            // full to the 0.8 boundary takes 2000 frames, and to the 0.09 leave point about 9100.
            moodtimer.fillAmount -= 0.0001f;
            // Bands map the fill to a face and MoodKey, from 0 at the top band to 5 at the bottom;
            // a fill in a gap between bands, such as 0.795, matches no branch and keeps the
            // previous sprite and key.
            if (moodtimer.fillAmount <= 1 && moodtimer.fillAmount >= 0.8f)
            {
                gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[0];
                MoodKey = 0;
            }
            else if (moodtimer.fillAmount <= 0.79f && moodtimer.fillAmount >= 0.69f)
            {
                gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[1];
                MoodKey = 1;
            }
            else if (moodtimer.fillAmount <= 0.68f && moodtimer.fillAmount >= 0.58f)
            {
                gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[2];
                MoodKey = 2;
            }
            else if (moodtimer.fillAmount <= 0.57f && moodtimer.fillAmount >= 0.4f)
            {
                gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[3];
                MoodKey = 3;
            }
            else if (moodtimer.fillAmount <= 0.39f && moodtimer.fillAmount >= 0.1f)
            {
                gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[4];
                // This runs on every frame while the bar is in this band, so the clip is started
                // only when it is not already playing.
                if (!Sounds.instance.Angry.GetComponent<AudioSource>().isPlaying)
                    Sounds.instance.Angry.GetComponent<AudioSource>().Play();
                MoodKey = 4;
            }
            else if (moodtimer.fillAmount <= 0.09f && moodtimer.fillAmount >= 0.0f)
            {
                // On timeout, mood is switched off so this block runs once, the bar is pinned at
                // 0, and OrderComplete is cleared so the completion block below cannot also send
                // the customer out in the same frame.
                gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[5];
                MoodKey = 5;
                mood = false;
                Sounds.instance.Angry.GetComponent<AudioSource>().Stop();
                moodtimer.fillAmount = 0;
                OrderComplete = false;
                // Customer_Backcount goes up by one for each customer whose bar ran out.
                GameManager.Instance.Customer_Backcount = GameManager.Instance.Customer_Backcount + 1;
                MoveOut(PlaceOccupiedIndex);
            }
        }

        if (OrderComplete)
        {
            // The flag is cleared at once so the exit runs a single time per completion, even
            // though Update keeps polling it.
            OrderComplete = false;
            GameManager.Instance.Customer_count = GameManager.Instance.Customer_count + 1;
            Debug.Log("customer complete: " + GameManager.Instance.Customer_count);
            // The coin text is refreshed from SaveData after the payouts made during delivery.
            Coins_ManagmentPizza.instance.coins.text = SaveData.Instance.Coins.ToString();
            mood = false;
            gameObject.transform.GetChild(0).GetComponent<Image>().sprite = moods[0];
            MoodKey = 0;
            MoveOut(PlaceOccupiedIndex);
        }
        
    }

    public void MoveToCounter(Transform Customerposition, int val)
    {

        // The slot index is kept for MoveOut, which runs on timeout or completion.
        PlaceOccupiedIndex = val;
        // iTween calls MoodBarHandling by name on this object when the 1 second move ends, so the
        // mood bar starts draining only after arrival.
        iTween.MoveTo(gameObject, iTween.Hash("x", Customerposition.position.x, "y", Customerposition.position.y, "z", Customerposition.position.z, "time", 1f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "MoodBarHandling"));
        gameObject.GetComponent<customer_managerPizza>().CustomerOccupied = true;
        // The slot is marked taken in CustomerDataPizza right away, before the walk finishes.
        CustomerDataPizza.instance.PositionOccupied[val] = true;
        Sounds.instance.CharacterAppear.GetComponent<AudioSource>().Play();
    }
    
    public void MoodBarHandling()
    {
        mood = true;
        // Stopping the tweens on the object keeps it still while it waits at the counter.
        iTween.Stop(gameObject);
    }
    public void MoveOut(int value)
    {

        // The slot is kept in leavingSlot so the ResetWall trigger can hand it to reset_customer
        // once the customer has left.
        leavingSlot = value;
        // levelCheck runs as the customer starts to leave, before the delayed walk-out begins.
        LevelManagerPizza.instance.levelCheck();       
        StartCoroutine("delayTime");
        
        
    }
    IEnumerator delayTime()
    {

        // The 1.5 second pause leaves the coin pop-up shown before it is hidden and the 1.5 second
        // walk to OutPosition starts.
        yield return new WaitForSeconds(1.5f);
        coins.SetActive(false);
        iTween.MoveTo(this.gameObject, iTween.Hash("x", OutPosition.position.x, "y", OutPosition.position.y, "z", OutPosition.position.z, "time", 1.5f, "easetype", iTween.EaseType.easeInOutBack));
    }


    public void GetcustomerOrder()
    {
        // Icon layout: 0 chicken, 1 fries, 2 coke, 3 to 5 for sandwich_order 0 to 2, and 6 to 19
        // for burger_order 0 to 13, so order needs 20 entries, sandwich_order 3 and burger_order
        // 14. Flags are only set true here, never false.
        if (order[0].gameObject.activeSelf)
        {
            chicken_order = true;
        }
        if (order[1].gameObject.activeSelf)
        {
            fries_order = true;
        }
        if (order[2].gameObject.activeSelf)
        {
            coke_order = true;
        }
        for (int i = 3; i < 6; i++)    //order1,2,3 sandwich
        {
            if (order[i].gameObject.activeSelf)
            {
                sandwich_order[i - 3] = true;
            }
        }
        for (int j = 6; j < 20; j++)   // 6,7,8,9,10,11,12,13,14,15,16,17,18,19 burger
        {
            if (order[j].gameObject.activeSelf)
            {
                burger_order[j - 6] = true;
            }
        }
    }
    public bool OrderCountCheck(int count, GameObject obj,int orderVal)
    {
        Debug.Log("order name: " + order[orderVal].name+" val: "+ orderVal);
        // orderVal picks the icon to hide, by setting its alpha to zero, following the layout in
        // GetcustomerOrder; for example, a fries delivery passes 1.
        order[orderVal].GetComponent<Image>().color = new Color(255, 255, 255, 0);
        Coins_ManagmentPizza.instance.coins.text = SaveData.Instance.Coins.ToString();
        
        // count is the number of items accepted so far, and obj is this customer, so the target is
        // orderCount on the nearest customer_handlingPizza up from it. With an orderCount of 2,
        // the first item returns false and the second returns true.
        if (count == obj.GetComponentInParent<customer_handlingPizza>().orderCount)
        {
          
            Sounds.instance.CoinsSounds.GetComponent<AudioSource>().Play();
            coins.SetActive(true);
            // Setting OrderComplete hands the exit to the next Update instead of leaving from
            // inside the trigger.
            OrderComplete = true;

            Sounds.instance.OrderDeliver.GetComponent<AudioSource>().Play();
            return true;

        }
        else
        {
            // On false the caller keeps counter, so the next item adds to it.
            return false;
        }
    }

    public void BurgerTypes(GameObject col)
    {
        // Frees the plate that served this burger, matched only by object name: b1, b2 and b3 map
        // to plates 0, 1 and 2, and any other name frees no plate.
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
    public void OnTriggerEnter(Collider col)
    {
        // Acts only while this object's tag is customer followed by its number, for example
        // customer2 when customerTag_number is 2; otherwise every contact is ignored, the
        // ResetWall included.
        if (gameObject.transform.CompareTag("customer" + customerTag_number))
        {
            // A pizza is taken only while its sandwich_order entry is still pending.
            if (col.gameObject.transform.CompareTag("Sandwich") && sandwich_order[GameManager.Instance.SandwichTagNumber] && VerifiedPizzaOrder(col.GetComponent<Pizza>())) 
            {
                // The icon index, the payout and the sandwich_order entry all use
                // SandwichTagNumber, as in the Sandwich0 path below.
                int val = 3 + GameManager.Instance.SandwichTagNumber;//3 is stimulate of sandwich order
                // counter counts the items this customer has accepted, which OrderCountCheck
                // compares with the target.
                counter++;
               
                SandwichTypes(col.gameObject);
                sandwich_platting.instance.reset(col.gameObject);
                // MoodKey and the sandwich index go to CoinsOnPurchasing, so the face shown at
                // delivery time is part of the payout call.
                Coins_ManagmentPizza.instance.CoinsOnPurchasing(col.gameObject, MoodKey, GameManager.Instance.SandwichTagNumber);
                // The topping counts and flags on Pizza are cleared so the same object starts
                // empty when it is next used.
                col.GetComponent<Pizza>().a = 0;
                col.GetComponent<Pizza>().b = 0;
                col.GetComponent<Pizza>().c = 0;
                col.GetComponent<Pizza>().d = 0;
                col.GetComponent<Pizza>().e = 0;
                col.GetComponent<Pizza>().f = 0;
                col.GetComponent<Pizza>().friend = false;
                col.GetComponent<Pizza>().friend1 = false;
                col.GetComponent<Pizza>().friend2 = false;
                col.GetComponent<Pizza>().friend3 = false;
                col.GetComponent<Pizza>().friend4 = false;
                col.GetComponent<DragWork>().isDrag = false;
                // Level 1 tutorial step: the first pizza delivered while pizza_gp_3 is set swaps
                // hint t6 for t7, and clearing the flag stops it from repeating.
                if (GameManager.Instance.CurrentLevel == 1 && col.GetComponent<Pizza>().pizza_gp_3)
                {
                    col.GetComponent<Pizza>().t6.SetActive(false);
                    col.GetComponent<Pizza>().t7.SetActive(true);
                    col.GetComponent<Pizza>().pizza_gp_3 = false;
                }
                // The toppings under item are unparented, so they stay in the scene instead of
                // following the pizza back to Object_position2.
                col.GetComponent<Pizza>().AddedToping.Clear();
                col.gameObject.transform.Find("item").DetachChildren();
                col.gameObject.GetComponent<testPizza>().PizzaPlate = false;
                col.gameObject.transform.position = col.gameObject.GetComponent<Pizza>().Object_position2;
                col.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                // The icon is hidden and completion is checked before the sandwich_order entry is
                // cleared; a complete order sets counter back to 0.
                bool sandwich_delivery = OrderCountCheck(counter, gameObject, val);
                sandwich_order[GameManager.Instance.SandwichTagNumber] = false;
                if (sandwich_delivery)
                {
                    counter = 0;
                }
            }
            if (chicken_order && col.gameObject.transform.CompareTag("chicken"))
            {
                // Clearing the flag before anything else stops a second chicken from being taken
                // for the same order.
                chicken_order = false;
                counter++;

                col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                col.gameObject.GetComponent<cooked_work>().timer.fillAmount = 0;
                col.gameObject.GetComponent<Image>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                // Chicken, fries and coke pass 0 as the last payout argument, while the sandwich
                // paths pass the sandwich index.
                Coins_ManagmentPizza.instance.CoinsOnPurchasing(col.gameObject, MoodKey,0);
                col.gameObject.GetComponent<cooked_work>().ResetChicken(col.gameObject);
                bool chicken_delivery = OrderCountCheck(counter, gameObject, 0);
                if (chicken_delivery)
                {
                    counter = 0;
                }
            }
            if (fries_order && col.gameObject.transform.CompareTag("fries"))
            {
                fries_order = false;
                counter++;
                // Level 1 tutorial step: the first fries delivered while chips_pizza is set swaps
                // hint t8 for t9, once.
                if (GameManager.Instance.CurrentLevel == 1 && col.GetComponent<cooked_work>().chips_pizza)
                {
                    col.GetComponent<cooked_work>().t8.SetActive(false);
                    col.GetComponent<cooked_work>().t9.SetActive(true);
                    col.GetComponent<cooked_work>().chips_pizza = false;
                }
                col.gameObject.GetComponent<Image>().enabled = false;
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                Coins_ManagmentPizza.instance.CoinsOnPurchasing(col.gameObject, MoodKey, 0);
                col.gameObject.GetComponent<cooked_work>().ResetFries(col.gameObject);
                bool fries_delivery = OrderCountCheck(counter, gameObject, 1);
                if (fries_delivery)
                {
                    counter = 0;
                }
            }
            if (coke_order && col.gameObject.transform.CompareTag("coke"))
            {
                coke_order = false;
                counter++;
                // Level 1 tutorial step: the first coke delivered while pizza_coke is set hides
                // that glass's t9 hint, once.
                if (GameManager.Instance.CurrentLevel == 1 && col.GetComponent<juice_makingPizza>().pizza_coke)
                {
                    col.GetComponent<juice_makingPizza>().t9.SetActive(false);
                    col.GetComponent<juice_makingPizza>().pizza_coke = false;
                }
                col.gameObject.GetComponent<Image>().enabled = false;
                // juice_give marks the glass as given and starts its delayed return to the juicer.
                col.gameObject.GetComponent<juice_makingPizza>().juice_give();
                Coins_ManagmentPizza.instance.CoinsOnPurchasing(col.gameObject, MoodKey, 0);
                bool coke_delivery = OrderCountCheck(counter, gameObject, 2);
                if (coke_delivery)
                {
                    counter = 0;
                }
            }

            // Same handling as the Sandwich tag above, without the level 1 tutorial swap.
            if (col.gameObject.transform.CompareTag("Sandwich0") && sandwich_order[GameManager.Instance.SandwichTagNumber] && VerifiedPizzaOrder(col.GetComponent<Pizza>()))
            {
                int val = 3 + GameManager.Instance.SandwichTagNumber;//3 is stimulate of sandwich order
                counter++;
                SandwichTypes(col.gameObject);
                sandwich_platting.instance.reset(col.gameObject);
                Coins_ManagmentPizza.instance.CoinsOnPurchasing(col.gameObject, MoodKey, GameManager.Instance.SandwichTagNumber);
                col.GetComponent<Pizza>().a = 0;
                col.GetComponent<Pizza>().b = 0;
                col.GetComponent<Pizza>().c = 0;
                col.GetComponent<Pizza>().d = 0;
                col.GetComponent<Pizza>().e = 0;
                col.GetComponent<Pizza>().f = 0;
                col.GetComponent<Pizza>().friend = false;
                col.GetComponent<Pizza>().friend1 = false;
                col.GetComponent<Pizza>().friend2 = false;
                col.GetComponent<Pizza>().friend3 = false;
                col.GetComponent<Pizza>().friend4 = false;
                col.GetComponent<DragWork>().isDrag = false;
                col.GetComponent<Pizza>().AddedToping.Clear();
                col.gameObject.transform.Find("item").DetachChildren();
                col.gameObject.GetComponent<testPizza>().PizzaPlate = false;
                col.gameObject.transform.position = col.gameObject.GetComponent<Pizza>().Object_position2;
                col.GetComponent<Image>().color = new Color(255, 255, 255, 255);
                bool sandwich_delivery = OrderCountCheck(counter, gameObject, val);
                sandwich_order[GameManager.Instance.SandwichTagNumber] = false;
                if (sandwich_delivery)
                {
                    counter = 0;
                }
            }

            // The wall is reached after the walk-out tween, and hitting it recycles this customer
            // and frees slot leavingSlot.
            if (col.gameObject.CompareTag("ResetWall"))
            {
                customer_handlingPizza.instance.reset_customer( this.gameObject,leavingSlot);

            }

        }
    }
    public bool VerifiedPizzaOrder(Pizza deliveredPizza)
    {
        // The recipe comes from the _CustomerPizzaHandler found on this customer or one of its
        // children.
        _CustomerPizzaHandler pizzaOrderHandler = GetComponentInChildren<_CustomerPizzaHandler>();
        // The counts must match first, then each recipe topping must be in AddedToping; with a
        // recipe free of duplicates this means the same set. For example, recipe {A, B} passes
        // delivered {B, A} but fails {A, A} on B.
        if (deliveredPizza.AddedToping.Count == pizzaOrderHandler._pizzaRecipie.toppings.Length)
        {
            foreach (Topping top in pizzaOrderHandler._pizzaRecipie.toppings)
            {
                if (!deliveredPizza.AddedToping.Contains(top))
                { return false; }
            }

            // A match hides the order bubble; as the last term of the delivery condition, this
            // runs only after the tag and pending-entry checks pass.
            pizzaOrderHandler.gameObject.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            return true;
        }
        else
        {
            Debug.Log("Delivered Pizza isn't valid!");
            return false;
        }
    }


    public void SandwichTypes(GameObject col)
    {
        // Frees the plate that served this pizza, matched only by object name: s1, s3 and s5 map
        // to plates 0, 1 and 2, and any other name frees no plate.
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
