/*
 * Applies sauces to plated sandwiches and toppings to plated burgers, one tap at a time. Each
 * Appearance method scans the slots in index order and picks the first one whose plate is occupied
 * and whose item is ready for that ingredient. It switches on the ingredient's layer, sets its
 * flag and stops. Burger toppings also set a sprite, a numbered tag and
 * GameManager.BurgerTagNumber, first for the single topping and then, through combination, for the
 * full set of toppings on that burger. The numbers written here are the same indices LevelManager
 * uses in sandwich_order and burger_order.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ingrediants_Upgrade : MonoBehaviour {

    /// <summary>
    /// Indexed in step with plates: sandwich i sits on plates[i], and burger[i] on Burgerplates[i].
    /// slotCount comes from sandwiches alone but bounds all four arrays, so each needs at least
    /// that many entries.
    /// </summary>
    public GameObject[] sandwiches;
    public GameObject[] plates;
    public GameObject[] Burgerplates;
    public GameObject[] burger;
    /// <summary>
    /// Stays 0 until Start runs, so an Appearance call before then scans no slots and changes
    /// nothing.
    /// </summary>
    int slotCount;
    //Sprite for different combinations of burger;
    public Sprite SaladBurger;
    public Sprite TomatoBurger;
    public Sprite OnionBurger;
    public Sprite CheeseBurger;
    public Sprite SaladAndTomatoBurger;
    public Sprite SaladAndOnionBurger;
    public Sprite SaladAndCheeseBurger;
    public Sprite TomatoCheeseSaladBurger;
    public Sprite TomatoOnionSaladBurger;
    public Sprite TomatoAndOnionBurger;
    public Sprite TomatoAndCheeseBurger;
    public Sprite TomatoCheeseOnionBurger;
    public Sprite OnionAndCheeseBurger;
    public Sprite SaladOnionCheeseBurger;
    public Sprite CompleteBurger;

    /// <summary>
    /// Set by the first Start to run; later instances leave it pointing at the first.
    /// </summary>
    public static Ingrediants_Upgrade instance;

    void Start () {
        if (instance == null)
        {
            //Here we save our singleton instance
            instance = this;
        }
        slotCount = sandwiches.Length;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// A sandwich takes one sauce only: ketchup is refused if either ketchup or mayo is already on.
    /// Tag number 1 is the index LevelManager sets in sandwich_order when Ketchap is unlocked.
    /// </summary>
    public void ketchup_Appearance ()
    {
        for (int i = 0; i < slotCount; i++)
        {
            // A slot is skipped unless its plate is occupied and its sausage is plated, so a
            // sandwich without its sausage takes no sauce.
            if (plates[i].GetComponent<platting_food>().plate_occupied && sandwiches[i].GetComponent<sandwich_platting>().sausage_Plated && !sandwiches[i].GetComponent<sandwich_platting>().ketchup_added && !sandwiches[i].GetComponent<sandwich_platting>().mayo_added)
            {
                sandwiches[i].GetComponent<sandwich_platting>().ketchup_added = true;
                sandwiches[i].GetComponent<sandwich_platting>().ketchupLayer.SetActive(true);
                Debug.Log("happ");
                GameManager.Instance.SandwichTagNumber = 1;
                sandwiches[i].tag = "Sandwich1";
                break;
            }
            
        }
    }

    /// <summary>
    /// Same rule as ketchup_Appearance with index 2, which LevelManager sets in sandwich_order when
    /// White Sauce is unlocked; either sauce already present blocks this one.
    /// </summary>
    public void Mayo_Appearance()
    {
        for (int i = 0; i < slotCount; i++)
        {
            if (plates[i].GetComponent<platting_food>().plate_occupied && sandwiches[i].GetComponent<sandwich_platting>().sausage_Plated && !sandwiches[i].GetComponent<sandwich_platting>().mayo_added && !sandwiches[i].GetComponent<sandwich_platting>().ketchup_added)
            {
                sandwiches[i].GetComponent<sandwich_platting>().mayo_added = true;
                sandwiches[i].GetComponent<sandwich_platting>().MayoLayer.SetActive(true);
                GameManager.Instance.SandwichTagNumber = 2;
                sandwiches[i].tag = "Sandwich2";
                break;
            }
            
        }
    }

    /// <summary>
    /// Needs both the bun and the kabab on the burger and the salad not yet added; a second tap
    /// goes to the next eligible burger, if any. The single-topping values set here last only when
    /// combination finds no pair; salad alone is 14, the last index of burger_order.
    /// </summary>
    public void salad_Appearance()
    {
        for (int i = 0; i < slotCount; i++)
        {
           
            if (Burgerplates[i].GetComponent<platting_food>().plate_occupied && burger[i].GetComponent<burger_platting>().burger_bunPlated && burger[i].GetComponent<burger_platting>().kabab_Plated && !burger[i].GetComponent<burger_platting>().salad_added)
            {
                burger[i].GetComponent<burger_platting>().salad_added = true;
                burger[i].GetComponent<burger_platting>().SaladLayer.SetActive(true);
                // BurgerTagNumber is one shared value, so it describes the burger most recently
                // topped, not any particular slot.
                GameManager.Instance.BurgerTagNumber = 14;
                burger[i].tag = "Burger14";
                burger[i].GetComponent<Image>().sprite = SaladBurger;
           
                combination(burger[i]);
                
                break;
            }

            
        }
    }

    /// <summary>
    /// Tomato alone is 1. Example: with cheese already on, this first sets 1 and TomatoBurger, then
    /// combination matches tomato and cheese and ends on 6 with TomatoAndCheeseBurger.
    /// </summary>
    public void Tomato_Appearance ()
    {
        for (int i = 0; i < slotCount; i++)
        {
            if (Burgerplates[i].GetComponent<platting_food>().plate_occupied && burger[i].GetComponent<burger_platting>().burger_bunPlated && burger[i].GetComponent<burger_platting>().kabab_Plated && !burger[i].GetComponent<burger_platting>().tomato_added)
            {
                burger[i].GetComponent<burger_platting>().tomato_added = true;
                burger[i].GetComponent<burger_platting>().tomatoLayer.SetActive(true);
                GameManager.Instance.BurgerTagNumber = 1;
                burger[i].tag = "Burger1";
                burger[i].GetComponent<Image>().sprite = TomatoBurger;
              
                combination(burger[i]);
                 
                    break;
            }
        }
    }

    /// <summary>
    /// Onion alone is 2; same preconditions as salad_Appearance.
    /// </summary>
    public void Onion_Appearance ()
    {
        for (int i = 0; i < slotCount; i++)
        {
            if (Burgerplates[i].GetComponent<platting_food>().plate_occupied && burger[i].GetComponent<burger_platting>().burger_bunPlated && burger[i].GetComponent<burger_platting>().kabab_Plated && !burger[i].GetComponent<burger_platting>().onion_added)
            {
                burger[i].GetComponent<burger_platting>().onion_added = true;
                burger[i].GetComponent<burger_platting>().onionLayer.SetActive(true);
                GameManager.Instance.BurgerTagNumber = 2;
                burger[i].tag = "Burger2";
                burger[i].GetComponent<Image>().sprite = OnionBurger;
             
                combination(burger[i]);
               
                    break;
            }

            
        }
    }

    /// <summary>
    /// Cheese alone is 3. With salad and onion already on, combination passes through 5 and 7 and
    /// ends on 9.
    /// </summary>
    public void Cheese_Appearance()
    {
        for (int i = 0; i < slotCount; i++)
        {
            if (Burgerplates[i].GetComponent<platting_food>().plate_occupied && burger[i].GetComponent<burger_platting>().burger_bunPlated && burger[i].GetComponent<burger_platting>().kabab_Plated && !burger[i].GetComponent<burger_platting>().cheese_added)
            {
                burger[i].GetComponent<burger_platting>().cheese_added = true;
                burger[i].GetComponent<burger_platting>().cheeseLayer.SetActive(true);
                GameManager.Instance.BurgerTagNumber = 3;
                burger[i].tag = "Burger3";
                burger[i].GetComponent<Image>().sprite = CheeseBurger;

                combination(burger[i]);
                    
                    break;
            }

            
        }
    }

    /// <summary>
    /// The checks run from pairs to the full set and each match overwrites the last, so the widest
    /// matching set wins; keep that order when adding cases. Example: salad, tomato and cheese
    /// first match 4, 6 and 7, then end on 10.
    /// </summary>
    public void combination(GameObject col)
    {
        // The numbers here and in the LevelManagers' burger_order agree: salad with tomato is 4 and
        // salad with onion is 5.
        if (col.GetComponent<burger_platting>().salad_added && col.GetComponent<burger_platting>().onion_added)
        {
            // Sprite, BurgerTagNumber and the tag's number are written together in every branch so
            // they agree; with fewer than two toppings no branch runs and the caller's
            // single-topping values stay.
            col.GetComponent<Image>().sprite = SaladAndOnionBurger;
            GameManager.Instance.BurgerTagNumber = 5;
            col.tag = "Burger5";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().salad_added)
        {
            col.GetComponent<Image>().sprite = SaladAndTomatoBurger;
            GameManager.Instance.BurgerTagNumber = 4;
            col.tag = "Burger4";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().cheese_added)
        {
            col.GetComponent<Image>().sprite = TomatoAndCheeseBurger;
            GameManager.Instance.BurgerTagNumber = 6;
            col.tag = "Burger6";
        }
        if (col.GetComponent<burger_platting>().salad_added && col.GetComponent<burger_platting>().cheese_added)
        {
            col.GetComponent<Image>().sprite = SaladAndCheeseBurger;
            GameManager.Instance.BurgerTagNumber = 7;
            col.tag = "Burger7";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().onion_added)
        {
            col.GetComponent<Image>().sprite = TomatoAndOnionBurger;
            GameManager.Instance.BurgerTagNumber = 8;
            col.tag = "Burger8";
        }
        // From here each set has three toppings; with all four on, each of these four matches in
        // turn and 12 stands until 13 replaces it.
        if (col.GetComponent<burger_platting>().salad_added && col.GetComponent<burger_platting>().onion_added && col.GetComponent<burger_platting>().cheese_added)
        {
            col.GetComponent<Image>().sprite = SaladOnionCheeseBurger;
            GameManager.Instance.BurgerTagNumber = 9;

            col.tag = "Burger9";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().salad_added && col.GetComponent<burger_platting>().cheese_added)
        {
            col.GetComponent<Image>().sprite = TomatoCheeseSaladBurger;
            GameManager.Instance.BurgerTagNumber = 10;
            col.tag = "Burger10";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().salad_added && col.GetComponent<burger_platting>().onion_added)
        {
            col.GetComponent<Image>().sprite = TomatoOnionSaladBurger;
            GameManager.Instance.BurgerTagNumber = 11;
            col.tag = "Burger11";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().cheese_added && col.GetComponent<burger_platting>().onion_added)
        {
            col.GetComponent<Image>().sprite = TomatoCheeseOnionBurger;
            GameManager.Instance.BurgerTagNumber = 12;
            col.tag = "Burger12";
        }
        if (col.GetComponent<burger_platting>().tomato_added && col.GetComponent<burger_platting>().cheese_added && col.GetComponent<burger_platting>().onion_added && col.GetComponent<burger_platting>().salad_added)
        {
            col.GetComponent<Image>().sprite = CompleteBurger;
            GameManager.Instance.BurgerTagNumber = 13;
            col.tag = "Burger13";
        }
    }
}
