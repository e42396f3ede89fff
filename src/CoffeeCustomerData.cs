/*
 * Feeds waiting customers into free counter slots. Start copies per-type customer counts from
 * LevelManager_Coffee and starts four coroutines. One rerolls a shared customer_Type every 0.5 s.
 * Three PositionHandling loops, one per order type, each act only on ticks where the roll matches
 * their type. A loop that acts takes the first free slot and tries its next customer, whose order
 * must pass OrderChecking against the items the level offers. PositionOccupied is shared:
 * MoveToCounter sets a slot and Coffeecustomerhandling.reset_customer clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoffeeCustomerData : MonoBehaviour
{
    /// <summary>
    /// One flag per CustomerOrderPositions entry, true while a customer holds or is walking to that
    /// slot.
    /// </summary>
    public bool[] PositionOccupied;
    public List<GameObject> Customer_OrderType1;
    public List<GameObject> Customer_OrderType2;
    public List<GameObject> Customer_OrderType3;
    [HideInInspector]
    public int index;
    public Transform[] CustomerOrderPositions;
    /// <summary>
    /// Each coroutine gets these counts by value, so changing the fields later does not change a
    /// running loop's limit.
    /// </summary>
    public int CustomerCountSending_type1;
    public int CustomerCountSending_type2;
    public int CustomerCountSending_type3;
    /// <summary>
    /// The shared roll, always 1, 2 or 3 once set; it stays 0 for the first 0.5 s, so no loop
    /// places anyone before then.
    /// </summary>
    int customer_Type;
    /// <summary>
    /// The first instance to run Start becomes the singleton, and later ones leave it unchanged.
    /// </summary>
    public static CoffeeCustomerData instance;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        // Sized here from the slot transforms, so slot i of PositionOccupied always matches
        // CustomerOrderPositions[i].
        PositionOccupied = new bool[CustomerOrderPositions.Length];
        CustomerCountSending_type1 = LevelManager_Coffee.instance.CustomerType1;
        CustomerCountSending_type2 = LevelManager_Coffee.instance.CustomerType2;
        CustomerCountSending_type3 = LevelManager_Coffee.instance.CustomerType3;

        StartCoroutine(GetCustomerType());
        StartCoroutine(PositionHandling(Customer_OrderType1,CustomerCountSending_type1,0,1));
        StartCoroutine(PositionHandling(Customer_OrderType2,CustomerCountSending_type2,0,2));
        StartCoroutine(PositionHandling(Customer_OrderType3, CustomerCountSending_type3,0, 3));
    }

    IEnumerator GetCustomerType()
    {
        while(true)
        {
        yield return new WaitForSeconds(0.5f);
        // The integer Random.Range excludes its max, so this picks 1, 2 or 3 with equal odds.
        customer_Type = Random.Range(1,4);
        }
    }

    /// <summary>
    /// Places up to customerCount customers from the list, polling every 0.3 s. On a tick where the
    /// roll matches, it finds the lowest free slot and tries only the customer at index_local. If
    /// no slot is free, nothing happens and the index stays put. count rises only on a placement,
    /// so while no customer in the list both is free and passes OrderChecking, the loop keeps
    /// polling. Example: with 3 customers and index 2, the customer at 2 is tried and the index
    /// wraps from 3 to 0.
    /// </summary>
    IEnumerator PositionHandling(List<GameObject> customers, int customerCount , int index_local ,int customerType)
    {
        // Counts placements, not attempts.
        int count = 0;
        while(count < customerCount)
        {
            yield return new WaitForSeconds(0.3f);
            if(customer_Type==customerType)
            {  
                for (int i = 0; i < CustomerOrderPositions.Length; i++) //checking a position is occupied or not
                {
                    if (PositionOccupied[i] == false) //if not occupied , then check , the chosen customer is also not occupied if both not occupied , then place the customer to that position 
                    {
                        if (customers[index_local].GetComponent<CoffeeCustomerManage>().CustomerOccupied == false) // checking if if the chosen customer is occupied , he will not put in contern
                        {
                        bool order_match = OrderChecking(customers[index_local].GetComponent<CoffeeCustomerManage>());//checking the customer order with order list given him.
                           if(order_match)
                           {
                            // MoveToCounter marks slot i occupied at once, so the next tick's scan
                            // skips it even while the customer is still walking.
                            customers[index_local].GetComponent<CoffeeCustomerManage>().MoveToCounter(CustomerOrderPositions[i], i);
                            count++;
                           }
                        }
                        // The index advances even when the customer was skipped or rejected, so
                        // the next matching tick tries a different customer.
                        index_local++;
                        if (index_local >= customers.Count)
                        {
                            index_local = 0;
                        }
                        // Stops at the first free slot, so each tick makes at most one attempt.
                        break;
                    }
                }
            }

        }

    }
    /// <summary>
    /// Decides whether a customer's order can be served with what the level offers. A category
    /// counts as matched only when both the level flag and the customer flag are true. Type 1
    /// passes on any single matched item. Type 2 needs two matched categories, and type 3 needs
    /// three. Any other type fails. The donut and cake loops index the customer's arrays with the
    /// level array's indices, so Donut_order and Cake_order must be at least as long as the level's
    /// arrays.
    /// </summary>
    public bool OrderChecking(CoffeeCustomerManage Manager)
    {
        if(Manager.CustomerOrderType==1)// type_1
        {
        // The nested checks amount to both shake flags being true.
        if (LevelManager_Coffee.instance.Shake == Manager.Shake_order ) 
        {
           if (LevelManager_Coffee.instance.Shake == true)
           {
              return true;
           }
        }
        if((LevelManager_Coffee.instance.Coffee == Manager.Coffee_order ) && (LevelManager_Coffee.instance.Coffee == true))
        {
            return true;
        }
        for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
            {
                if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                {
                    return true;
                }
            }
        for (int i = 0; i < LevelManager_Coffee.instance.cake_order.Length; i++)
            {
                if ((LevelManager_Coffee.instance.cake_order[i] == Manager.Cake_order[i]) && (LevelManager_Coffee.instance.cake_order[i] == true))
                {
                    return true;
                }
            }  
            return false;
        }
        else if(Manager.CustomerOrderType==2)  // type_2
        {
            // Type 2 pairs are shake with coffee, donut or cake, then coffee with donut or cake,
            // then donut with cake. Example: the level offers shake and donut 1, and the customer
            // wants a shake and Donut_order[1]. The coffee check fails, donut i = 1 matches, and
            // the result is true. A type 3 customer with the same order fails.
            if ((LevelManager_Coffee.instance.Shake == Manager.Shake_order ) && (LevelManager_Coffee.instance.Shake==true))
            {
             if ((LevelManager_Coffee.instance.Coffee == Manager.Coffee_order) && (LevelManager_Coffee.instance.Coffee == true))
             {
                return true;
             }   
             for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
                {
                if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                {
                    return true;
                }
                }
             for (int i = 0; i < LevelManager_Coffee.instance.cake_order.Length; i++)
                {
                if ((LevelManager_Coffee.instance.cake_order[i] == Manager.Cake_order[i]) && (LevelManager_Coffee.instance.cake_order[i] == true))
                {
                    return true;
                }
                } 
            }
            if ((LevelManager_Coffee.instance.Coffee == Manager.Coffee_order) && (LevelManager_Coffee.instance.Coffee == true))
             {
                for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
                {
                    if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                    {
                        return true;
                    }
                }
                for (int i = 0; i < LevelManager_Coffee.instance.cake_order.Length; i++)
                {
                    if ((LevelManager_Coffee.instance.cake_order[i] == Manager.Cake_order[i]) && (LevelManager_Coffee.instance.cake_order[i] == true))
                    {
                        return true;
                    }
                } 
             }

             // The cake loop runs only after some donut matched, so a cake match alone does not
             // make a pair.
             for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
                {
                    if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                    {
                        for (int j = 0; j < LevelManager_Coffee.instance.cake_order.Length; j++)
                        {
                            if ((LevelManager_Coffee.instance.cake_order[j] == Manager.Cake_order[j]) && (LevelManager_Coffee.instance.cake_order[j] == true))
                            {
                                return true;
                            }
                        }
                    }
                }
             return false;
        }
        else if(Manager.CustomerOrderType==3)// type_3
        {
            // Type 3 passes on shake, coffee and a donut or cake. It also passes on shake, donut
            // and cake, and, outside the shake branch, on coffee, donut and cake.
            if ((LevelManager_Coffee.instance.Shake == Manager.Shake_order ) && (LevelManager_Coffee.instance.Shake==true))
            {
             if ((LevelManager_Coffee.instance.Coffee == Manager.Coffee_order) && (LevelManager_Coffee.instance.Coffee == true))
             {
                 for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
                    {
                        if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                        {
                            return true;
                        }
                    }
                    for (int i = 0; i < LevelManager_Coffee.instance.cake_order.Length; i++)
                    {
                        if ((LevelManager_Coffee.instance.cake_order[i] == Manager.Cake_order[i]) && (LevelManager_Coffee.instance.cake_order[i] == true))
                        {
                         return true;
                        }
                    } 
             }
             // Reached when shake matched but shake plus coffee plus another item did not; shake
             // with a donut and a cake still passes without coffee.
             for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
                {
                if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                {
                    for (int j = 0; j < LevelManager_Coffee.instance.cake_order.Length; j++)
                    {
                        if ((LevelManager_Coffee.instance.cake_order[j] == Manager.Cake_order[j]) && (LevelManager_Coffee.instance.cake_order[j] == true))
                        {
                         return true;
                        }
                    }
                }
                }
            for (int i = 0; i < LevelManager_Coffee.instance.cake_order.Length; i++)
                {
                if ((LevelManager_Coffee.instance.cake_order[i] == Manager.Cake_order[i]) && (LevelManager_Coffee.instance.cake_order[i] == true))
                {
                    for (int j = 0; j < LevelManager_Coffee.instance.donut_order.Length; j++) 
                    {
                        if ((LevelManager_Coffee.instance.donut_order[j] == Manager.Donut_order[j]) && (LevelManager_Coffee.instance.donut_order[j] == true))
                        {
                            return true;
                        }
                    }
                }
                } 
            }
            // Covers the three-item order that has no shake: coffee, a donut and a cake.
            if ((LevelManager_Coffee.instance.Coffee == Manager.Coffee_order) && (LevelManager_Coffee.instance.Coffee == true))
             {
                for (int i = 0; i < LevelManager_Coffee.instance.donut_order.Length; i++) 
                    {
                if ((LevelManager_Coffee.instance.donut_order[i] == Manager.Donut_order[i]) && (LevelManager_Coffee.instance.donut_order[i] == true))
                {
                    for (int j = 0; j < LevelManager_Coffee.instance.cake_order.Length; j++)
                    {
                        if ((LevelManager_Coffee.instance.cake_order[j] == Manager.Cake_order[j]) && (LevelManager_Coffee.instance.cake_order[j] == true))
                        {
                            return true;
                        }
                    }
                }
                    }
             }
             
             return false;
        }
        return false;
    }  
}
