/*
 * Sets up the pizza stoves and hands out dough. At Start, each unlocked PizzaStove save entry
 * hides its lock and lights a lamp, and level 1 shows tutorial hint t1. PizzaAppearence hides that
 * hint and puts dough on the first unlocked stove whose dough is not already on its tray.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class pizzaWork : MonoBehaviour
{
    bool pizza_gp = true;
    public GameObject[] PizzaDough;
    public Sprite cooked_food;
    public Sprite burnt_food;
    public Sprite raw_food;
    public int wastageDeduction;
    public GameObject t1;
    public static pizzaWork instance;
    public GameObject[] Stoves_locks;
    public GameObject[] Lights_stove;
    private void Awake()
    {
        
    }
    void Start()
    {
        if(instance == null)
        {
            instance = this;
        }
        
        if (SaveData.Instance.PizzaStove[0].Unlocked)
        {
            Stoves_locks[0].SetActive(false);
            // Lamps are not in stove order: stove 0 lights lamp 2, stove 1 lights lamp 0, and
            // stove 2 lights lamp 1.
            Lights_stove[2].SetActive(true);
        }
        if (SaveData.Instance.PizzaStove[1].Unlocked)
        {
            Stoves_locks[1].SetActive(false);
            Lights_stove[0].SetActive(true);

        }
        if (SaveData.Instance.PizzaStove[2].Unlocked)
        {
            Stoves_locks[2].SetActive(false);
            Lights_stove[1].SetActive(true);

        }

        if (GameManager.Instance.CurrentLevel == 1 && pizza_gp)
        {
            t1.SetActive(true);
            pizza_gp = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void PizzaAppearence()
    {
        t1.SetActive(false);

        // With an empty PizzaStove list the loop does not run.
        for (int i = 0; i < SaveData.Instance.PizzaStove.Count; i++)
        {
            // Because of the break, each call places at most one dough, and if every unlocked
            // stove already holds dough nothing appears. PizzaDough needs at least as many entries
            // as PizzaStove.
            if (!PizzaDough[i].GetComponent<Pizzamove>().OvenTray && SaveData.Instance.PizzaStove[i].Unlocked)
            {
                PizzaDough[i].SetActive(true);
                PizzaDough[i].transform.GetChild(0).gameObject.SetActive(true);
                PizzaDough[i].GetComponent<Pizzamove>().OvenTray = true;
                PizzaDough[i].GetComponent<Pizzamove>().pizza = true;
                break;
            }

        }
    }
}
