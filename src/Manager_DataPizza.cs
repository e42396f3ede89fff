/*
 * Drives which pizza ingredients and customer groups are active in the scene, based on the saved
 * topping unlock state. Start shows all four lock objects, then every frame Update runs
 * CheckIngredient followed by Cheese_Pepproni_Customer. CheckIngredient asks
 * IsPizzaToppingsUnlocked about each topping by name. For every unlocked topping it hides that
 * topping's lock, activates its ingredient objects and customer groups, activates the pair groups
 * it shares with any other unlocked topping, and sets one of the flags c1 to c4. When all four
 * flags are set the combo groups activate, and when none are set, some customer groups open from
 * level 10 upward by level alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Apart from the four lock objects, this class only ever calls SetActive(true), so anything it
/// turns on stays on until other code turns it off.
/// </summary>
public class Manager_DataPizza : MonoBehaviour
{
    /// <summary>
    /// Ingredient objects for each topping; a set is activated by any block of CheckIngredient that
    /// finds its topping unlocked, including the pair checks inside other toppings' blocks.
    /// </summary>
    [Header("Ingridents Pizza")]
    public GameObject[] Nuggets;
    public GameObject[] Tomatoes;
    public GameObject[] Olives;
    public GameObject[] Mushrooms;
    [Header("Chips & Coke Customers")]
    public GameObject[] chips;
    public GameObject[] coke;
    [Header("Cheese Pepproni Customers")]
    public GameObject[] Cheese_peeproni;
    [Header("Nuggets Customers")]
    public GameObject[] Cheese_nugget_Customers;
    public GameObject[] Cheese_nugget_Pepproni_Customers;
    public GameObject[] CNO_Customers;
    public GameObject[] CNT_Customers;
    public GameObject[] CNM_Customers;
    [Header("Olives Customers")]
    public GameObject[] Cheese_olives_Customers;
    public GameObject[] Cheese_olives_Pepproni_Customers;
    public GameObject[] COT_Customers;
    public GameObject[] COM_Customers;
    [Header("Mushrooms Customers")]
    public GameObject[] Cheese_mushrooms_Customers;
    public GameObject[] Cheese_mushrooms_Pepproni_Customers;
    public GameObject[] CTM_Customers;
    [Header("Tomatoes Customers")]
    public GameObject[] Cheese_tomato_Customers;
    public GameObject[] Cheese_tomato_Pepproni_Customers;
    [Header("Four Combos Customers")]
    public GameObject[] Four_Combo_Customers;
    [Header("Five Combos Customers")]
    public GameObject[] Five_Combo_Customers;
    [Header("Six Combos Customers")]
    public GameObject[] Six_Combo_Customers;
    [Header("Bools")]
    public bool c1;
    public bool c2;
    public bool c3;
    public bool c4;
    [Header("Locks")]
    public GameObject Nugget_lock;
    public GameObject Olives_lock;
    public GameObject Tomatoes_lock;
    public GameObject Mushrooms_lock;
    /// <summary>
    /// Unity runs Start before this component's first Update, so every lock is shown first and an
    /// unlocked topping's lock is hidden again by CheckIngredient on that first frame.
    /// </summary>
    private void Start()
    {
        Nugget_lock.SetActive(true);
        Olives_lock.SetActive(true);
        Tomatoes_lock.SetActive(true);
        Mushrooms_lock.SetActive(true);
    }
    /// <summary>
    /// Re-evaluates every frame, so a change to SaveData.Instance.Pizza made while the scene runs
    /// shows up on the next frame.
    /// </summary>
    void Update()
    {
        // The two calls touch different groups, so their order does not change the result.
        CheckIngredient();
        Cheese_Pepproni_Customer();
    }
    /// <summary>
    /// Activates Cheese_peeproni, chips and coke with no condition; an empty array just skips its
    /// loop.
    /// </summary>
    private void Cheese_Pepproni_Customer()
    {
        for (int i = 0; i < Cheese_peeproni.Length; i++)
        {
            Cheese_peeproni[i].SetActive(true);
        }
        for (int i = 0; i < chips.Length; i++)
        {
            chips[i].SetActive(true);
        }
        for (int i = 0; i < coke.Length; i++)
        {
            coke[i].SetActive(true);
        }
    }

    // Method to check if a specific pizza topping is unlocked
    public bool IsPizzaToppingsUnlocked(string toppingName)
    {
        // Linear scan using case-sensitive string.Equals. It returns true at the first entry whose
        // Name matches and is Unlocked, so among duplicate names one unlocked entry is enough. An
        // empty list or no match gives false. Example: an "Olives" entry with Unlocked false
        // followed by another "Olives" with Unlocked true returns true.
        for (int j = 0; j < SaveData.Instance.Pizza.Count; j++)
        {
            if (SaveData.Instance.Pizza[j].Name.Equals(toppingName) && SaveData.Instance.Pizza[j].Unlocked)
            {
                return true;
            }
        }
        return false;
    }

    public void CheckIngredient()
    {
        // The body uses i only for the Unlocked test, so the same checks run once per unlocked
        // entry and not at all when no entry is unlocked. Repeated passes only re-activate objects
        // and re-set flags, so the result matches a single pass.
        for (int i = 0; i < SaveData.Instance.Pizza.Count; i++)
        {
            if (SaveData.Instance.Pizza[i].Unlocked)
            {
                // Each of the four topping blocks has the same shape: hide the base topping's
                // lock, activate its ingredients and single-topping customers, and set its flag.
                // Then, for each other unlocked topping, it activates that topping's ingredients
                // and the shared pair group and sets that flag too.
                if (IsPizzaToppingsUnlocked("Nuggets"))
                {
                    Nugget_lock.SetActive(false);
                    for (int j = 0; j < Nuggets.Length; j++)
                    {
                        Nuggets[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_nugget_Customers.Length; j++)
                    {
                        Cheese_nugget_Customers[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_nugget_Pepproni_Customers.Length; j++)
                    {
                        Cheese_nugget_Pepproni_Customers[j].SetActive(true);
                    }
                    // c1 is raised before the pair checks so the combo test at the end of this
                    // block can see it.
                    c1 = true;
                    // Inside the Nuggets block, Olives opens only the CNO pair group plus the
                    // Olives ingredients and lock; the Cheese_olives groups are left to the Olives
                    // block below.
                    if (IsPizzaToppingsUnlocked("Olives"))
                    {
                        Olives_lock.SetActive(false);
                        for (int j = 0; j < CNO_Customers.Length; j++)
                        {
                            CNO_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Olives.Length; j++)
                        {
                            Olives[j].SetActive(true);
                        }
                        c2 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Tomatoes"))
                    {
                        Tomatoes_lock.SetActive(false);
                        for (int j = 0; j < CNT_Customers.Length; j++)
                        {
                            CNT_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Tomatoes.Length; j++)
                        {
                            Tomatoes[j].SetActive(true);
                        }
                        c3 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Mushrooms"))
                    {
                        Mushrooms_lock.SetActive(false);
                        for (int j = 0; j < CNM_Customers.Length; j++)
                        {
                            CNM_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Mushrooms.Length; j++)
                        {
                            Mushrooms[j].SetActive(true);
                        }
                        c4 = true;
                    }  
                    // Because the flags are persisting fields, a flag raised in an earlier block
                    // or an earlier frame counts here. Example: with all four toppings unlocked,
                    // this block sets c1 to c4 itself, so all three combo groups open here.
                    if (c1 && c2 && c3 && c4)
                    {
                        for (int j = 0; j < Four_Combo_Customers.Length; j++)
                        {
                            Four_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Five_Combo_Customers.Length; j++)
                        {
                            Five_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Six_Combo_Customers.Length; j++)
                        {
                            Six_Combo_Customers[j].SetActive(true);
                        }
                    }
                }
                // Runs whether or not Nuggets was unlocked and mirrors the Nuggets block with
                // Olives as the base; its Nuggets check reopens the same CNO group.
                if (IsPizzaToppingsUnlocked("Olives"))
                {
                    Olives_lock.SetActive(false);
                    for (int j = 0; j < Olives.Length; j++)
                    {
                        Olives[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_olives_Customers.Length; j++)
                    {
                        Cheese_olives_Customers[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_olives_Pepproni_Customers.Length; j++)
                    {
                        Cheese_olives_Pepproni_Customers[j].SetActive(true);
                    }
                    c2 = true;
                    if (IsPizzaToppingsUnlocked("Nuggets"))
                    {
                        Nugget_lock.SetActive(false);
                        for (int j = 0; j < CNO_Customers.Length; j++)
                        {
                            CNO_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Nuggets.Length; j++)
                        {
                            Nuggets[j].SetActive(true);
                        }
                        c1 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Tomatoes"))
                    {
                        Tomatoes_lock.SetActive(false);
                        for (int j = 0; j < COT_Customers.Length; j++)
                        {
                            COT_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Tomatoes.Length; j++)
                        {
                            Tomatoes[j].SetActive(true);
                        }
                        c3 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Mushrooms"))
                    {
                        Mushrooms_lock.SetActive(false);
                        for (int j = 0; j < COM_Customers.Length; j++)
                        {
                            COM_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Mushrooms.Length; j++)
                        {
                            Mushrooms[j].SetActive(true);
                        }
                        c4 = true;
                    }
                    if (c1 && c2 && c3 && c4)
                    {
                        for (int j = 0; j < Four_Combo_Customers.Length; j++)
                        {
                            Four_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Five_Combo_Customers.Length; j++)
                        {
                            Five_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Six_Combo_Customers.Length; j++)
                        {
                            Six_Combo_Customers[j].SetActive(true);
                        }
                    }
                }
                // Mushrooms as the base topping: the pairs are CNM with Nuggets, CTM with Tomatoes
                // and COM with Olives.
                if (IsPizzaToppingsUnlocked("Mushrooms"))
                {
                    Mushrooms_lock.SetActive(false);
                    for (int j = 0; j < Mushrooms.Length; j++)
                    {
                        Mushrooms[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_mushrooms_Customers.Length; j++)
                    {
                        Cheese_mushrooms_Customers[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_mushrooms_Pepproni_Customers.Length; j++)
                    {
                        Cheese_mushrooms_Pepproni_Customers[j].SetActive(true);
                    }
                    c4 = true;
                    if (IsPizzaToppingsUnlocked("Nuggets"))
                    {
                        Nugget_lock.SetActive(false);
                        for (int j = 0; j < CNM_Customers.Length; j++)
                        {
                            CNM_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Nuggets.Length; j++)
                        {
                            Nuggets[j].SetActive(true);
                        }
                        c1 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Tomatoes"))
                    {
                        Tomatoes_lock.SetActive(false);
                        for (int j = 0; j < CTM_Customers.Length; j++)
                        {
                            CTM_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Tomatoes.Length; j++)
                        {
                            Tomatoes[j].SetActive(true);
                        }
                        c3 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Olives"))
                    {
                        Olives_lock.SetActive(false);
                        for (int j = 0; j < COM_Customers.Length; j++)
                        {
                            COM_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Olives.Length; j++)
                        {
                            Olives[j].SetActive(true);
                        }
                        c2 = true;
                    }
                    if (c1 && c2 && c3 && c4)
                    {
                        for (int j = 0; j < Four_Combo_Customers.Length; j++)
                        {
                            Four_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Five_Combo_Customers.Length; j++)
                        {
                            Five_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Six_Combo_Customers.Length; j++)
                        {
                            Six_Combo_Customers[j].SetActive(true);
                        }
                    }
                }
                // Tomatoes as the base topping: the pairs are CNT with Nuggets, CTM with Mushrooms
                // and COT with Olives. On a fresh scene with only Tomatoes unlocked, c3 is the
                // only flag set and no pair or combo group opens.
                if (IsPizzaToppingsUnlocked("Tomatoes"))
                {
                    Tomatoes_lock.SetActive(false);
                    for (int j = 0; j < Tomatoes.Length; j++)
                    {
                        Tomatoes[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_tomato_Customers.Length; j++)
                    {
                        Cheese_tomato_Customers[j].SetActive(true);
                    }
                    for (int j = 0; j < Cheese_tomato_Pepproni_Customers.Length; j++)
                    {
                        Cheese_tomato_Pepproni_Customers[j].SetActive(true);
                    }
                    c3 = true;
                    if (IsPizzaToppingsUnlocked("Nuggets"))
                    {
                        Nugget_lock.SetActive(false);
                        for (int j = 0; j < CNT_Customers.Length; j++)
                        {
                            CNT_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Nuggets.Length; j++)
                        {
                            Nuggets[j].SetActive(true);
                        }
                        c1 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Mushrooms"))
                    {
                        Mushrooms_lock.SetActive(false);
                        for (int j = 0; j < CTM_Customers.Length; j++)
                        {
                            CTM_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Mushrooms.Length; j++)
                        {
                            Mushrooms[j].SetActive(true);
                        }
                        c4 = true;
                    }
                    if (IsPizzaToppingsUnlocked("Olives"))
                    {
                        Olives_lock.SetActive(false);
                        for (int j = 0; j < COT_Customers.Length; j++)
                        {
                            COT_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Olives.Length; j++)
                        {
                            Olives[j].SetActive(true);
                        }
                        c2 = true;
                    }
                    if (c1 && c2 && c3 && c4)
                    {
                        for (int j = 0; j < Four_Combo_Customers.Length; j++)
                        {
                            Four_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Five_Combo_Customers.Length; j++)
                        {
                            Five_Combo_Customers[j].SetActive(true);
                        }
                        for (int j = 0; j < Six_Combo_Customers.Length; j++)
                        {
                            Six_Combo_Customers[j].SetActive(true);
                        }
                    }
                }
            }
            else if (!SaveData.Instance.Pizza[i].Unlocked)
            {
            }
        }
        // This level-based fallback is reached only while none of c1 to c4 has been raised. Once
        // any topping is found unlocked it stops applying, though groups it already opened stay
        // active. Example: at level 20 with nothing unlocked, the Cheese_olives groups (level 10)
        // and Cheese_tomato groups (level 19) open, while the nugget (25) and mushroom (33) groups
        // are left as they are.
        if ((GameManager.Instance.CurrentLevel >= 10) && (!c1 && !c2 && !c3 && !c4))
        {
            for (int j = 0; j < Cheese_olives_Customers.Length; j++)
            {
                Cheese_olives_Customers[j].SetActive(true);
            }
            for (int j = 0; j < Cheese_olives_Pepproni_Customers.Length; j++)
            {
                Cheese_olives_Pepproni_Customers[j].SetActive(true);
            }
            // Only customer groups open in this fallback; ingredient objects and locks are not
            // touched here.
            if (GameManager.Instance.CurrentLevel >= 19 && !c3)
            {
                for (int j = 0; j < Cheese_tomato_Customers.Length; j++)
                {
                    Cheese_tomato_Customers[j].SetActive(true);
                }
                for (int j = 0; j < Cheese_tomato_Pepproni_Customers.Length; j++)
                {
                    Cheese_tomato_Pepproni_Customers[j].SetActive(true);
                }
            }
            if (GameManager.Instance.CurrentLevel >= 25 && !c1)
            {
                for (int j = 0; j < Cheese_nugget_Customers.Length; j++)
                {
                    Cheese_nugget_Customers[j].SetActive(true);
                }
                for (int j = 0; j < Cheese_nugget_Pepproni_Customers.Length; j++)
                {
                    Cheese_nugget_Pepproni_Customers[j].SetActive(true);
                }
            }
            if (GameManager.Instance.CurrentLevel >= 33 && !c4)
            {
                for (int j = 0; j < Cheese_mushrooms_Customers.Length; j++)
                {
                    Cheese_mushrooms_Customers[j].SetActive(true);
                }
                for (int j = 0; j < Cheese_mushrooms_Pepproni_Customers.Length; j++)
                {
                    Cheese_mushrooms_Pepproni_Customers[j].SetActive(true);
                }
            }
        }
    }
}
