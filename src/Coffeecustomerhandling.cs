/*
 * Holds the order size shared by customers and recycles a customer that reached the exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coffeecustomerhandling : MonoBehaviour
{
    public static Coffeecustomerhandling instance;
    /// <summary>
    /// Number of items that completes an order, read by OrderCountCheck through
    /// GetComponentInParent.
    /// </summary>
    public int orderCount;
    // Start is called before the first frame update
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


    /// <summary>
    /// Makes the customer selectable again. It restores the icons, frees slot val in
    /// PositionOccupied, rebuilds the order flags from active icons and moves the customer back to
    /// its spawn point. It also refills patience and shows the happiest sprite.
    /// </summary>
    public void reset_customer(GameObject customer,int val)
    {
        iTween.Stop(customer);
        for (int i = 0; i < customer.GetComponent<CoffeeCustomerManage>().order.Length; i++)
        {
            // GetcustomerOrder reads whether icons are active, not their colour, so only this call
            // makes the hidden icons visible again.
            customer.GetComponent<CoffeeCustomerManage>().order[i].GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }
        customer.GetComponent<CoffeeCustomerManage>().coins.SetActive(false);
        CoffeeCustomerData.instance.PositionOccupied[val] = false;
        customer.GetComponent<CoffeeCustomerManage>().OrderComplete = false;
        customer.GetComponent<CoffeeCustomerManage>().GetcustomerOrder();

        customer.GetComponent<BoxCollider>().enabled = true;
        customer.GetComponent<CoffeeCustomerManage>().CustomerOccupied = false;
        customer.transform.position = customer.GetComponent<CoffeeCustomerManage>().position;
        customer.GetComponent<CoffeeCustomerManage>().moodtimer.fillAmount = 1f;
        customer.GetComponent<BoxCollider>().enabled = true;
        customer.transform.GetChild(0).GetComponent<Image>().sprite = customer.GetComponent<CoffeeCustomerManage>().moods[0];
    }
}
