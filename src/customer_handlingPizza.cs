/*
 * Registers the first instance as a shared reference and provides reset_customer, which returns
 * one customer to waiting. reset_customer stops its tweens, restores its order image colours,
 * hides its coins and frees the given position slot. It also clears its completion and occupied
 * flags, requests a new order, re-enables its collider, moves it back to its stored position,
 * refills its mood timer and shows the first mood sprite.
 */
using UnityEngine;

public class customer_handlingPizza : MonoBehaviour {
    public static customer_handlingPizza instance;
    public int orderCount;
	// Use this for initialization
	void Start ()
    {
        if (instance == null)
            instance = this;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// val chooses the PositionOccupied slot to free. LevelManagerPizza.Clear always passes 0.
    /// </summary>
    public void reset_customer(GameObject customer,int val)
    {
        // Stops any running movement first, so a tween cannot drag the customer away after it is
        // repositioned.
        iTween.Stop(customer);
        for (int i = 0; i < customer.GetComponent<customer_managerPizza>().order.Length; i++)
        {
            customer.GetComponent<customer_managerPizza>().order[i].GetComponent<UnityEngine.UI.Image>().color = new Color(255,255,255,255);
        }
        customer.GetComponent<customer_managerPizza>().coins.SetActive(false);
        CustomerDataPizza.instance.PositionOccupied[val] = false;
        customer.GetComponent<customer_managerPizza>().OrderComplete = false;
        customer.GetComponent<customer_managerPizza>().GetcustomerOrder();
        customer.GetComponent<BoxCollider>().enabled = true;
        customer.GetComponent<customer_managerPizza>().CustomerOccupied = false;
        customer.transform.position = customer.GetComponent<customer_managerPizza>().position;
        customer.GetComponent<customer_managerPizza>().moodtimer.fillAmount = 1;
        customer.GetComponent<BoxCollider>().enabled=true;
        customer.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = customer.GetComponent<customer_managerPizza>().moods[0];
    }
}
