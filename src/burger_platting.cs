/*
 * Holds one burger's state: whether the bun and kabab are on and which of four toppings are added.
 * Each topping is paired with a layer object that Ingrediants_Upgrade switches on together with
 * its flag. burger_deliver tweens the burger away. reset, acting on whichever burger is passed in,
 * hides it, empties it and lowers GameManager's shared counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class burger_platting : MonoBehaviour {

    public bool burger_bunPlated;
    public bool kabab_Plated;
    public Sprite emptyburger;

    Vector3 position;

    public bool salad_added;
    public GameObject SaladLayer;
    public bool tomato_added;
    public GameObject tomatoLayer;
    public bool onion_added;
    public GameObject onionLayer;
    public bool cheese_added;
    public GameObject cheeseLayer;

    /// <summary>
    /// Only the first burger's Start sets this, so it refers to one burger of the several in the
    /// scene.
    /// </summary>
    public static burger_platting instance;

    // Use this for initialization

    void Start(){

        if (instance == null)
        {
            //Here we save our singleton instance
            instance = this;
        }
        position = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
    }


    // Update is called once per frame
    void Update () {
        
    }

    public void burger_deliver ()
    {
        // iTween moves it over one second with spring easing to the fixed point (894, 650, 0).
        iTween.MoveTo(gameObject,iTween.Hash("x", 894.0f,"y",650.0f,"z",0f,"time",1.0f,"easetype",iTween.EaseType.spring));
    }

    public void reset(GameObject col)
    {
        col.SetActive(false);
        // Only the names b1, b2 and b3 have home positions; any other name stays where it was.
        if (col.name == "b1")
        {
            col.transform.localPosition = new Vector3(418, 46, 0);
        }
        if (col.name == "b2")
        {
            col.transform.localPosition = new Vector3(418, 166, 0);
        }
        if (col.name == "b3")
        {
            col.transform.localPosition = new Vector3(418, 274, 0);
        }
        col.GetComponent<Image>().sprite = emptyburger;
        col.GetComponent<DragWork>().enabled = false;
        col.tag = "Burger0";

        // These lower plate_value2 and burgerBun_value, which burger_making.burger_Appearance
        // raised, and BurgerTagNumber returns to 0 to match the Burger0 tag.
        GameManager.Instance.count_kababInPlate = GameManager.Instance.count_kababInPlate - 1;
        GameManager.Instance.plate_value2 = GameManager.Instance.plate_value2 - 1;
        GameManager.Instance.burgerBun_value = GameManager.Instance.burgerBun_value - 1;
        GameManager.Instance.BurgerTagNumber = 0;
        // Each flag is cleared only when its layer is active; the two are set together, so they
        // stay in step.
        if(col.GetComponent<burger_platting>().SaladLayer.activeSelf)
        {
            col.GetComponent<burger_platting>().salad_added = false;
            col.GetComponent<burger_platting>().SaladLayer.SetActive(false);
        }
        if (col.GetComponent<burger_platting>().tomatoLayer.activeSelf)
        {
            col.GetComponent<burger_platting>().tomato_added = false;
            col.GetComponent<burger_platting>().tomatoLayer.SetActive(false);
        }
        if (col.GetComponent<burger_platting>().onionLayer.activeSelf)
        {
            col.GetComponent<burger_platting>().onion_added = false;
            col.GetComponent<burger_platting>().onionLayer.SetActive(false);
        }
        if (col.GetComponent<burger_platting>().cheeseLayer.activeSelf)
        {
            col.GetComponent<burger_platting>().cheese_added = false;
            col.GetComponent<burger_platting>().cheeseLayer.SetActive(false);
        }
    }
}
