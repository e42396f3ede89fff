/*
 * Sends customers to free counter positions, but only those whose orders can be filled from the
 * item flags in LevelManager.instance. Start copies three per-type customer counts from
 * LevelManager. It then starts one coroutine that rerolls a shared customer type between 1 and 3
 * every half second, plus three PositionHandling coroutines, one per customer list. A
 * PositionHandling tick acts only while the shared roll equals its own type: it takes the first
 * position whose PositionOccupied entry is false and tries the next customer in its list. A
 * customer is sent with MoveToCounter only when OrderChecking accepts its order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reached through the static instance set in Start; the three coroutines started there share
/// customer_Type, PositionOccupied and CustomerOrderPositions.
/// </summary>
public class CustomerData : MonoBehaviour
{
    //Position Data
    public bool[] PositionOccupied;
    /// <summary>
    /// Customers for order type 1, walked in a circle by the first PositionHandling coroutine; the
    /// type 2 and type 3 lists below are used the same way. The list must hold at least one entry
    /// whenever its count is above zero, since the coroutine indexes it from 0 with no length
    /// check. Each entry needs a customer_manage component.
    /// </summary>
    public List<GameObject> Customer_OrderType1;
    public List<GameObject> Customer_OrderType2;
    public List<GameObject> Customer_OrderType3;
    public int index;

    /// <summary>
    /// Counter slots, one per index; Start sizes PositionOccupied to this length, and MoveToCounter
    /// receives both the Transform and its index.
    /// </summary>
    public Transform[] CustomerOrderPositions;


    /// <summary>
    /// Number of customers the type 1 coroutine must send before it ends, copied from LevelManager
    /// in Start. The coroutine receives this value as an argument, so later changes to the field do
    /// not change its target.
    /// </summary>
    public int CustomerCountSending_type1;
    public int CustomerCountSending_type2;
    public int CustomerCountSending_type3;
    /// <summary>
    /// Set by the first CustomerData to run Start; later instances leave it pointing at the first.
    /// </summary>
    public static CustomerData instance;

    /// <summary>
    /// Current roll shared by all three PositionHandling coroutines: 1, 2 or 3, rewritten every 0.5
    /// s by GetCustomerType. It starts at 0, which matches no handler, so nothing acts before the
    /// first roll.
    /// </summary>
    int customer_Type;
    // Start is called before the first frame update
    void Start()
    {
        // Only the first instance to run Start is registered.
        if (instance == null)
        {
            instance = this;
        }
        // Allocated here so it matches CustomerOrderPositions in length; every entry starts false,
        // so every position is offered. This class only reads the array after this point.
        PositionOccupied = new bool[CustomerOrderPositions.Length];
        // Reads LevelManager.instance, so LevelManager must have set its instance before this
        // Start runs, or this line throws.
        CustomerCountSending_type1 = LevelManager.instance.CustomerType1;
        CustomerCountSending_type2 = LevelManager.instance.CustomerType2;
        CustomerCountSending_type3 = LevelManager.instance.CustomerType3;
        // GetCustomerType is started first, but its first roll lands only after 0.5 s, while each
        // PositionHandling first checks after 0.3 s. That first check therefore always sees 0 and
        // does nothing.
        StartCoroutine(GetCustomerType());
        // Each handler begins at list index 0 with its own copy of the count; the last argument is
        // the roll value that lets this handler act.
        StartCoroutine(PositionHandling(Customer_OrderType1, CustomerCountSending_type1, 0, 1));
        StartCoroutine(PositionHandling(Customer_OrderType2, CustomerCountSending_type2, 0, 2));
        StartCoroutine(PositionHandling(Customer_OrderType3, CustomerCountSending_type3, 0, 3));


    }

    /// <summary>
    /// Rerolls customer_Type in an endless loop that never exits by itself.
    /// </summary>
    IEnumerator GetCustomerType()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // The integer overload of Random.Range excludes its maximum, so this yields 1, 2 or 3
            // with equal chance, matching the customerType values passed in Start.
            customer_Type = Random.Range(1, 4);
        }
    }


    /// <summary>
    /// Sends customers from one list to the counter until customerCount of them have gone.
    /// index_local is the rotation cursor into customers, and customerType is the roll this handler
    /// waits for. The roll holds for 0.5 s while this loop ticks every 0.3 s, so a handler whose
    /// type comes up usually gets one or two chances before the roll changes.
    /// </summary>
    IEnumerator PositionHandling(List<GameObject> customers, int customerCount, int index_local, int customerType)
    {
        int count = 0;
        // The loop ends only when count reaches customerCount. With a count of 0 or less it never
        // runs, and it keeps polling for as long as too few customers pass OrderChecking.
        while (count<customerCount)
        {
            
                
            yield return new WaitForSeconds(0.3f);

            // Handlers for the other two types skip this tick, so at most one list acts per roll
            // value.
            if (customer_Type == customerType)
            {
                
                // Scans positions in index order and takes only the first free one; when every
                // entry is occupied, the tick passes with no change.
                for (int i = 0; i < CustomerOrderPositions.Length; i++)
                {
                    if (!PositionOccupied[i])
                    {
                       
                            // A customer already flagged CustomerOccupied is not sent again, but
                            // the cursor below still moves past it.
                            if (!customers[index_local].GetComponent<customer_manage>().CustomerOccupied)
                            {
                                // Only a customer whose order OrderChecking accepts is moved. A
                                // rejected one keeps its place and is tried again when the
                                // rotation comes back to it.
                                bool order = OrderChecking(customers[index_local].GetComponent<customer_manage>());

                                if (order)
                                {
                                    customers[index_local].GetComponent<customer_manage>().MoveToCounter(CustomerOrderPositions[i], i);
                                    // Only successful sends count toward customerCount, so skipped
                                    // or rejected customers do not shorten the run.
                                    count++;
                                }


                            }

                            // The cursor advances after every attempt, sent or not, and wraps to 0
                            // at the end. With three customers and the cursor at 2, the next value
                            // is 3, which wraps to 0.
                            index_local++;
                            if (index_local >= customers.Count)
                            {
                                index_local = 0;
                                
                            }
                       
                        // Stops after the first free position, so each tick tries at most one
                        // customer.
                        break;
                    }
                }




            }

            
        }
    }
   
    
    



    /// <summary>
    /// Returns whether a customer's order can be served. An item counts as available when its flag
    /// is true both in LevelManager.instance and in the customer's order. Fries, coke and chicken
    /// are single groups, and the sandwich and burger arrays each form one group whatever index
    /// matches. Type 1 needs at least one available group, type 2 at least two different groups and
    /// type 3 at least three; any other type returns false. Each branch returns as soon as one
    /// qualifying combination is found, so the order of the checks does not change the result.
    /// </summary>
    public bool OrderChecking(customer_manage Manager)
    {
        // Type 1: any single available item from the five groups is enough.
        if (Manager.CustomerOrderType == 1)
        {
            // ------------------------------------------------1 Item----------------------------------------------



            if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
            {
                return true;
            }
            else if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
            {
                return true;
            }
            else if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
            {
                return true;
            }
            else
            {
                // The sandwich and burger loops run over the LevelManager array lengths and index
                // the customer's arrays with the same index, so each customer array must be at
                // least as long as its LevelManager counterpart.
                for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                {


                    if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                    {
                        return true;
                    }

                }
                
                for (int j = 0; j < LevelManager.instance.burger_order.Length; j++)
                {
                    if (LevelManager.instance.burger_order[j] == Manager.burger_order[j] && (LevelManager.instance.burger_order[j] == true))
                    {
                        return true;
                    }
                }
                // Reached only when no group has an item set on both sides.
                return false;

            }

            
            







        }

        else if (Manager.CustomerOrderType == 2)
        {

            //--------------------------------------------2 Items-----------------------------------------  

            if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
            {

                // Type 2, fries branch: fries is available, so any second group (coke, chicken, a
                // sandwich or a burger) completes the pair. A customer wanting fries and sandwich
                // index 2, with both set in LevelManager, fails the coke and chicken tests and
                // returns true at sandwich index 2.
                if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                {
                    return true;
                }
                else if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                {
                    return true;
                }
                else
                {
                    for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                    {


                        if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                        {
                            return true;
                        }

                    }
                    for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                    {
                        if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                        {
                            return true;
                        }
                    }

                }
            }
            // Coke branch: pairs coke with fries, chicken, a sandwich or a burger. Pairs already
            // tried with fries above are tested again here without changing the outcome.
            if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
            {
                if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                {
                    return true;
                }
                else if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                {
                    return true;
                }
                else
                {
                    for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                    {


                        if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                        {
                            return true;
                        }

                    }
                    for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                    {
                        if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                        {
                            return true;
                        }
                    }

                }

            }
            // Chicken branch: pairs chicken with fries, coke, a sandwich or a burger.
            if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
            {
                if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                {
                    return true;
                }
                else if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                {
                    return true;
                }
                else
                {
                    for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                    {


                        if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                        {
                            return true;
                        }

                    }
                    for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                    {
                        if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                        {
                            return true;
                        }
                    }

                }
            }
            // Sandwich branch: each available sandwich index is paired with any available burger,
            // chicken, fries or coke. A second sandwich index does not count as a second group, so
            // an order of two available sandwiches and nothing else falls through to false.
            for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
            {


                if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                {
                    for (int j = 0; j < LevelManager.instance.burger_order.Length; j++)
                    {
                        if (LevelManager.instance.burger_order[j] == Manager.burger_order[j] && (LevelManager.instance.burger_order[j] == true))
                        {
                            return true;
                        }
                    }
                    if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                    {
                        return true;
                    }
                    else if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                    {
                        return true;
                    }
                    else if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                    {
                        return true;
                    }

                }

            }

            // Burger branch, the mirror of the sandwich one: a second burger index alone does not
            // complete the pair.
            for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
            {
                if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                {
                    for (int j = 0; j < LevelManager.instance.sandwich_order.Length; j++)
                    {


                        if (LevelManager.instance.sandwich_order[j] == Manager.sandwich_order[j] && (LevelManager.instance.sandwich_order[j] == true))
                        {
                            return true;
                        }

                    }
                    if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                    {
                        return true;
                    }
                    else if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                    {
                        return true;
                    }
                    else if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                    {
                        return true;
                    }
                }
            }
            // No two different groups were both available.
            return false;
        }
        //-----------------------------------------3 Items+--------------------------------------
        else if (Manager.CustomerOrderType == 3)
        {
            // Type 3, fries branch: each nested block below takes a second group and then looks
            // for any third group. The four blocks cover coke, chicken, a sandwich and a burger as
            // the second group, so every triple that includes fries succeeds here.
            if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
            {
                //-----------First element
                if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                {
                    if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                        {


                            if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                            {
                                return true;
                            }

                        }
                        for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                        {
                            if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                            {
                                return true;
                            }
                        }

                    }
                    
                }
               

                // Fries plus chicken, then coke, a sandwich or a burger as the third group.
                if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                {
                    if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                        {


                            if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                            {
                                return true;
                            }

                        }
                        for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                        {
                            if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                            {
                                return true;
                            }
                        }

                    }
                }
                // Fries plus an available sandwich, then coke, a burger or chicken. As in type 2,
                // another sandwich index is not a new group, so fries with two sandwiches and
                // nothing else ends false.
                for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                {


                    if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                    {
                        if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                        {
                            return true;
                        }
                        else
                        {
                            for (int j = 0; j < LevelManager.instance.burger_order.Length; j++)
                            {
                                if (LevelManager.instance.burger_order[j] == Manager.burger_order[j] && (LevelManager.instance.burger_order[j] == true))
                                {
                                    return true;
                                }
                            }
                            if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                            {
                                return true;
                            }
                        }

                    }

                }

                // Fries plus an available burger, then coke, a sandwich or chicken.
                for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                {
                    if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                    {

                        if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                        {
                            return true;
                        }
                        else
                        {
                            for (int j = 0; j < LevelManager.instance.sandwich_order.Length; j++)
                            {


                                if (LevelManager.instance.sandwich_order[j] == Manager.sandwich_order[j] && (LevelManager.instance.sandwich_order[j] == true))
                                {
                                    return true;
                                }

                            }
                            if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                            {
                                return true;
                            }
                        }

                    }
                }

            }

            //-------------------------

            // Second element

            if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
            {
                // Coke branch: chicken, fries, a sandwich or a burger is taken as the second
                // group, and the rest is searched for a third. Triples with fries were already
                // accepted above, so only those without fries can first succeed here, such as
                // coke, chicken and a burger.
                if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                {
                    if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                        {


                            if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                            {
                                return true;
                            }

                        }
                        for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                        {
                            if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                            {
                                return true;
                            }
                        }

                    }
                }
                if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                {
                    if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                        {


                            if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                            {
                                return true;
                            }

                        }
                        for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                        {
                            if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                            {
                                return true;
                            }
                        }

                    }

                }


                // Coke plus an available sandwich, then fries, a burger or chicken.
                for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                {


                    if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                    {
                        if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                        {
                            return true;
                        }
                        else
                        {
                            for (int j = 0; j < LevelManager.instance.burger_order.Length; j++)
                            {
                                if (LevelManager.instance.burger_order[j] == Manager.burger_order[j] && (LevelManager.instance.burger_order[j] == true))
                                {
                                    return true;
                                }
                            }
                            if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                            {
                                return true;
                            }
                        }

                    }

                }
                // Coke plus an available burger, then fries, a sandwich or chicken.
                for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                {
                    if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                    {

                        if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                        {
                            return true;
                        }
                        else
                        {
                            for (int j = 0; j < LevelManager.instance.sandwich_order.Length; j++)
                            {


                                if (LevelManager.instance.sandwich_order[j] == Manager.sandwich_order[j] && (LevelManager.instance.sandwich_order[j] == true))
                                {
                                    return true;
                                }

                            }
                            if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
                            {
                                return true;
                            }
                        }

                    }
                }


            }
            //-------------------------

            // Third element

            if (LevelManager.instance.chicken == Manager.chicken_order && (LevelManager.instance.chicken == true))
            {
                // Chicken branch: the only triple that first reaches true here is chicken with a
                // sandwich and a burger, since all others were covered above.
                if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                {
                    if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                        {


                            if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                            {
                                return true;
                            }

                        }
                        for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                        {
                            if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                            {
                                return true;
                            }
                        }

                    }
                }
                if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                {
                    if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                    {
                        return true;
                    }
                    else
                    {
                        for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                        {


                            if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                            {
                                return true;
                            }

                        }
                        for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                        {
                            if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                            {
                                return true;
                            }
                        }

                    }

                }

                // Chicken plus an available burger, then coke, fries or a sandwich as the third
                // group.
                for (int i = 0; i < LevelManager.instance.burger_order.Length; i++)
                {
                    if (LevelManager.instance.burger_order[i] == Manager.burger_order[i] && (LevelManager.instance.burger_order[i] == true))
                    {
                        if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                        {
                            return true;
                        }
                        else if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                        {
                            return true;
                        }
                        else
                        {
                            for (int j = 0; j < LevelManager.instance.sandwich_order.Length; j++)
                            {
                                if (LevelManager.instance.sandwich_order[j] == Manager.sandwich_order[j] && (LevelManager.instance.sandwich_order[j] == true))
                                {
                                    return true;
                                }

                            }
                        }

                    }
                }
                // Chicken plus an available sandwich, then coke, fries or a burger.
                for (int i = 0; i < LevelManager.instance.sandwich_order.Length; i++)
                {


                    if (LevelManager.instance.sandwich_order[i] == Manager.sandwich_order[i] && (LevelManager.instance.sandwich_order[i] == true))
                    {
                        if (LevelManager.instance.coke == Manager.coke_order && (LevelManager.instance.coke == true))
                        {
                            return true;
                        }
                        else if (LevelManager.instance.Fries == Manager.fries_order && (LevelManager.instance.Fries == true))
                        {
                            return true;
                        }
                        else
                        {
                            for (int j = 0; j < LevelManager.instance.burger_order.Length; j++)
                            {
                                if (LevelManager.instance.burger_order[j] == Manager.burger_order[j] && (LevelManager.instance.burger_order[j] == true))
                                {
                                    return true;
                                }
                            }

                        }
                    }
                }

            }







            // Fewer than three different groups are available. No branch starts from a sandwich or
            // a burger, because every triple drawn from the five groups contains fries, coke or
            // chicken.
            return false;
        }
        // Order types other than 1, 2 and 3.
        return false;
    }





}
