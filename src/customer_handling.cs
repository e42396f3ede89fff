/*
 * Returns a served customer to a waiting state at its starting seat. reset_customer stops the
 * customer's tweens, resets the tint of every order icon, hides its coins, frees seat val in
 * CustomerData.PositionOccupied and asks customer_manage for a new order. It then restores the
 * start position, a full mood timer and the first mood sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class customer_handling : MonoBehaviour
{
    public static customer_handling instance;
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

    public void reset_customer(GameObject customer, int val)
    {
        iTween.Stop(customer);
        for (int i = 0; i < customer.GetComponent<customer_manage>().order.Length; i++)
        {
            customer.GetComponent<customer_manage>().order[i].GetComponent<Image>().color = new Color(255, 255, 255, 255);
        }
        customer.GetComponent<customer_manage>().coins.SetActive(false);
        // val must be a valid index into PositionOccupied.
        CustomerData.instance.PositionOccupied[val] = false;
        customer.GetComponent<customer_manage>().OrderComplete = false;
        customer.GetComponent<customer_manage>().GetcustomerOrder();
        customer.GetComponent<BoxCollider>().enabled = true;
        customer.GetComponent<customer_manage>().CustomerOccupied = false;
        customer.transform.position = customer.GetComponent<customer_manage>().position;
        customer.GetComponent<customer_manage>().moodtimer.fillAmount = 1f;
        customer.GetComponent<BoxCollider>().enabled = true;
        customer.transform.GetChild(0).GetComponent<Image>().sprite = customer.GetComponent<customer_manage>().moods[0];
    }
}
