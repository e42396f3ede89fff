/*
 * Sends customers to free counter spots and decides whether a customer's order fits the current
 * level's menu. Start reads per-type customer counts from LevelManagerPizza and launches one
 * random picker plus three spawner coroutines, one per order type. The picker rewrites the shared
 * customer_Type every 0.15 seconds. Each spawner wakes every 0.3 seconds and acts only when that
 * value equals its own type. It then walks its customer list round-robin and sends a free,
 * menu-compatible customer to the first unoccupied position. OrderChecking accepts a customer when
 * the number of food categories both ordered and enabled reaches the customer's order type (1, 2
 * or 3).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerDataPizza : MonoBehaviour
{
    /// <summary>
    /// One flag per counter position, sized to CustomerOrderPositions in Start. This class only
    /// reads the flags, so while a slot stays false it is offered again on every spawner tick.
    /// </summary>
    public bool[] PositionOccupied;
    /// <summary>
    /// Pools handed to the type 1, 2 and 3 spawners. Each entry needs a customer_managerPizza
    /// component. A pool must hold at least one entry whenever its spawner reaches a free slot,
    /// because the cursor indexes it directly.
    /// </summary>
    public List<GameObject> Customer_OrderType1;
    public List<GameObject> Customer_OrderType2;
    public List<GameObject> Customer_OrderType3;
    public int index;
    public Transform[] CustomerOrderPositions;
    /// <summary>
    /// Copied from LevelManagerPizza in Start and then passed by value to the spawners, so changing
    /// these fields later does not change how many customers a spawner sends.
    /// </summary>
    public int CustomerCountSending_type1;
    public int CustomerCountSending_type2;
    public int CustomerCountSending_type3;
    public static CustomerDataPizza instance;
    /// <summary>
    /// Shared random value that decides which spawner may act; GetCustomerType writes it and all
    /// three PositionHandling coroutines read it.
    /// </summary>
    int customer_Type;
    /// <summary>
    /// Order matters here. PositionOccupied must be sized and the counts read before the coroutines
    /// start, because the spawners index the array and use the counts as their limits.
    /// LevelManagerPizza.instance must already be set when this runs.
    /// </summary>
    private void Start()
    {
        // Only the first instance claims the static reference; a later one keeps running but is
        // not reachable through it.
        if (instance == null)
        {
            instance = this;
        }
        PositionOccupied = new bool[CustomerOrderPositions.Length];
        CustomerCountSending_type1 = LevelManagerPizza.instance.CustomerType1;
        CustomerCountSending_type2 = LevelManagerPizza.instance.CustomerType2;
        CustomerCountSending_type3 = LevelManagerPizza.instance.CustomerType3;
        StartCoroutine(GetCustomerType());
        StartCoroutine(PositionHandling(Customer_OrderType1,CustomerCountSending_type1,0,1));
        StartCoroutine(PositionHandling(Customer_OrderType2, CustomerCountSending_type2,0, 2));
        StartCoroutine(PositionHandling(Customer_OrderType3, CustomerCountSending_type3,0, 3));
    }
    /// <summary>
    /// Runs for as long as this component's coroutines run. Until the first pick, customer_Type is
    /// 0, which matches no spawner, so nothing is sent during the first 0.15 seconds.
    /// </summary>
    IEnumerator GetCustomerType()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.15f);
            // The int overload of Random.Range excludes the upper bound, so the value is 1, 2 or
            // 3, giving each spawner about a third of the picks.
            customer_Type = Random.Range(1, 4);
        }
    }
    /// <summary>
    /// Sends customerCount customers from one pool and then ends; with a count of 0 it ends at
    /// once. index_local is the round-robin cursor into the pool. customerType is the customer_Type
    /// value that lets this spawner act.
    /// </summary>
    IEnumerator PositionHandling(List<GameObject> customers,int customerCount,int index_local,int customerType)
    {
        int count = 0;
        while(count<customerCount)
        {
            // Waiting before the first check means no customer is sent before 0.3 seconds have
            // passed.
            yield return new WaitForSeconds(0.3f);
            if (customer_Type == customerType)
            {
                // Only the lowest-numbered free position is tried on a tick. The break below ends
                // the scan after one candidate, whether or not that candidate was sent.
                for (int i = 0; i < CustomerOrderPositions.Length; i++)
                {
                    if (PositionOccupied[i] == false)
                    {
                        // A customer already marked occupied is skipped, but the cursor still
                        // advances, so the next tick tries the next pool entry.
                        if (customers[index_local].GetComponent<customer_managerPizza>().CustomerOccupied == false)
                        {
                            // A customer whose order does not fit the menu is passed over and
                            // count stays the same. If no customer in the pool ever fits, this
                            // coroutine keeps looping without finishing.
                            bool isOrderMatch = OrderChecking(customers[index_local].GetComponent<customer_managerPizza>());
                            if (isOrderMatch == true)
                            {
                                // count rises only here, so only customers actually sent count
                                // toward the limit.
                                customers[index_local].GetComponent<customer_managerPizza>().MoveToCounter(CustomerOrderPositions[i], i);
                                count++;
                            } 
                        }
                        index_local++;
                        // Wraps the cursor; with a pool of 3 it goes 0, 1, 2, 0, so customers are
                        // revisited in turn.
                        if (index_local >= customers.Count)
                        {
                            index_local = 0;
                        }
                        break;
                    }
                }
            } 
        }
    }
    /// <summary>
    /// Counts the categories that match between the customer's order and LevelManagerPizza's menu:
    /// fries, coke, chicken, any sandwich index and any burger index. A category matches only when
    /// both flags are true, since "a == b &amp;&amp; a == true" holds only for true and true.
    /// Returns true when at least CustomerOrderType categories match. The customer's sandwich_order
    /// and burger_order must be at least as long as the level's arrays, because the same index is
    /// used on both.
    /// </summary>
    public bool OrderChecking(customer_managerPizza Manager)
    {
        // Type 1: any single matching category is enough, checked in the order fries, coke,
        // chicken, sandwich, burger.
        if (Manager.CustomerOrderType == 1 )
        {
            if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
            {
                return true;
            }
            else if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
            {
                return true;
            }
            else if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
            {
                return true;
            }
            for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
            {
                if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                {
                    return true;
                }
            }
            for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
            {
                if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                {
                    return true;
                }
            }
            // Nothing the customer ordered is enabled in the level.
            return false;
            

        }
        
        else if (Manager.CustomerOrderType == 2)
        {
            // Type 2: each branch below fixes one matching category and looks for a second,
            // different one. For example, with fries and chicken on in the menu and both ordered,
            // this branch finds fries, then chicken, and returns true. A customer ordering only
            // fries falls through every branch.
            if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true )
            {           
                if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke== true)
                {
                    return true;
                }
                else if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken== true)
                {
                    return true;
                }
                for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                {
                    if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                    {
                        return true;
                    }
                }
                for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                {
                    if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                    {
                        return true;
                    }
                }
            }
            // Reached when fries did not pair with anything; coke is now the fixed category.
            if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
            {
                if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                {
                    return true;
                }
                else if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                {
                    return true;
                }
                for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                {
                    if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                    {
                        return true;
                    }
                }
                for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                {
                    if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                    {
                        return true;
                    }
                }
            }
            if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
            {
                if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                {
                    return true;
                }
                else if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                {
                    return true;
                }
                for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                {
                    if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                    {
                        return true;
                    }
                }
                for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                {
                    if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                    {
                        return true;
                    }
                }
            }
            // Two matching sandwich indices are not enough here: the inner checks look only at
            // burger, chicken, fries and coke, so sandwiches count as one category and burgers as
            // one.
            for (int i = 0; i < LevelManagerPizza.instance.sandwich_order.Length; i++)
            {
                if (LevelManagerPizza.instance.sandwich_order[i] == Manager.sandwich_order[i] && LevelManagerPizza.instance.sandwich_order[i] == true)
                {
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }
                    if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                    {
                        return true;
                    }
                    else if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                    {
                        return true;
                    }
                    else if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                    {
                        return true;
                    }
                }
            }
            for (int i = 0; i < LevelManagerPizza.instance.burger_order.Length; i++)
            {
                if (LevelManagerPizza.instance.burger_order[i] == Manager.burger_order[i] && LevelManagerPizza.instance.burger_order[i] == true)
                {
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                    {
                        return true;
                    }
                    else if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                    {
                        return true;
                    }
                    else if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                    {
                        return true;
                    }
                }
            }
            // No two different categories match.
            return false;
                        
                    
        }
        else if (Manager.CustomerOrderType == 3 )
        {
            // Type 3: the nested branches fix two matching categories and look for a third. With
            // only sandwich and burger left besides fries, coke and chicken, every set of three
            // categories includes at least one of those three. Starting from them therefore covers
            // every case.
            if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true )
            {
                if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                {
                    if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                    {
                        return true;
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }
                }

                if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                {

                    if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                    {
                        return true;
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }

                }
                // Fries plus a sandwich index, then a third category from coke, burger or chicken.
                // For example, with fries, chicken and sandwich[0] on in the menu, a customer
                // ordering fries, chicken and sandwich[1] (off in the menu) matches only two
                // categories and is rejected.
                for (int i = 0; i < LevelManagerPizza.instance.sandwich_order.Length; i++)
                {
                    if (LevelManagerPizza.instance.sandwich_order[i] == Manager.sandwich_order[i] && LevelManagerPizza.instance.sandwich_order[i] == true)
                    {
                        if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                        {

                            return true;
                        }
                        for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                        {
                            if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                            {
                                return true;
                            }
                        }
                        if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                        {
                            return true;

                        }

                    }
                }
                for (int i = 0; i < LevelManagerPizza.instance.burger_order.Length; i++)
                {
                    if (LevelManagerPizza.instance.burger_order[i] == Manager.burger_order[i] && LevelManagerPizza.instance.burger_order[i] == true)
                    {
                        if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                        {

                            return true;
                        }
                        for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                        {
                            if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                            {
                                return true;
                            }
                        }
                        if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                        {
                            return true;

                        }

                    }
                }
                

            }
            // Reached when fries did not lead to three matches; coke is now the first fixed
            // category.
            if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
            {
                if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                {
                    if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                    {
                        return true;
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }
                }
                if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                {
                    if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                    {
                        return true;
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }
                }
                for (int i = 0; i < LevelManagerPizza.instance.sandwich_order.Length; i++)
                {
                    if (LevelManagerPizza.instance.sandwich_order[i] == Manager.sandwich_order[i] && LevelManagerPizza.instance.sandwich_order[i] == true)
                    {
                        if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                        {

                            return true;
                        }
                        for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                        {
                            if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                            {
                                return true;
                            }
                        }
                        if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                        {
                            return true;

                        }

                    }
                }
                for (int i = 0; i < LevelManagerPizza.instance.burger_order.Length; i++)
                {
                    if (LevelManagerPizza.instance.burger_order[i] == Manager.burger_order[i] && LevelManagerPizza.instance.burger_order[i] == true)
                    {
                        if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                        {

                            return true;
                        }
                        for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                        {
                            if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                            {
                                return true;
                            }
                        }
                        if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
                        {
                            return true;

                        }

                    }
                }
                
            }
            // Last starting category. The burger and sandwich loops here reach chicken, burger and
            // sandwich, the only triple without fries or coke.
            if (LevelManagerPizza.instance.chicken == Manager.chicken_order && LevelManagerPizza.instance.chicken == true)
            {
                if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                {
                    if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                    {
                        return true;
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }
                }
                if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                {
                    if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                    {
                        return true;
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                        {
                            return true;
                        }
                    }
                    for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                    {
                        if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                        {
                            return true;
                        }
                    }
                }
                for (int i = 0; i < LevelManagerPizza.instance.burger_order.Length; i++)
                {
                    if (LevelManagerPizza.instance.burger_order[i] == Manager.burger_order[i] && LevelManagerPizza.instance.burger_order[i] == true)
                    {
                        if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                        {

                            return true;
                        }
                        else if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                        {

                            return true;
                        }
                        for (int j = 0; j < LevelManagerPizza.instance.sandwich_order.Length; j++)
                        {
                            if (LevelManagerPizza.instance.sandwich_order[j] == Manager.sandwich_order[j] && LevelManagerPizza.instance.sandwich_order[j] == true)
                            {
                                return true;
                            }
                        }

                    }
                }
                for (int i = 0; i < LevelManagerPizza.instance.sandwich_order.Length; i++)
                {
                    if (LevelManagerPizza.instance.sandwich_order[i] == Manager.sandwich_order[i] && LevelManagerPizza.instance.sandwich_order[i] == true)
                    {
                        if (LevelManagerPizza.instance.coke == Manager.coke_order && LevelManagerPizza.instance.coke == true)
                        {

                            return true;
                        }
                        else if (LevelManagerPizza.instance.Fries == Manager.fries_order && LevelManagerPizza.instance.Fries == true)
                        {

                            return true;
                        }
                        for (int j = 0; j < LevelManagerPizza.instance.burger_order.Length; j++)
                        {
                            if (LevelManagerPizza.instance.burger_order[j] == Manager.burger_order[j] && LevelManagerPizza.instance.burger_order[j] == true)
                            {
                                return true;
                            }
                        }

                    }
                }
            }
            
            // Fewer than three categories match.
            return false;
        }
        else
        {
            // Any other order type, including 0, is never accepted, so PositionHandling never
            // sends such a customer.
            return false;
        }
        
    }
    
}
