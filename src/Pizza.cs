/*
 * Acts as a pizza base that accepts toppings dropped onto it through trigger collisions, and
 * cheese must come first. Each topping type has a counter (a to f), and Update rewrites the
 * counters every frame from the drag state and isPass_2. Before cheese, the counters sit at 0,
 * which meets cheese's d == 0 test but not the == 1 test the other toppings need. Placing cheese
 * sets isPass_2 and lets the base be dragged, so from the next frame the other toppings are
 * accepted. Each accepted topping is snapped under the "item" child with a new sprite, and its
 * Topping data is appended to AddedToping. On level 1, tutorial objects t4, t5 and t6 step forward
 * as cheese and then salami are placed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Pizza : MonoBehaviour {
    /// <summary>
    /// Sprites for a placed topping, indexed 0 tomato, 1 nugget, 2 mushroom, 3 cheese, 4 olive, 5
    /// salami.
    /// </summary>
    public Sprite[] items;
    public List<Topping> AddedToping;

    public GameObject back_pos;
    public GameObject sound;
    public GameObject t4;
    public GameObject t5;
    public GameObject t6;
    public GameObject t7;
    public Vector3 Object_position;

    public Vector3 Object_position2;
    /// <summary>
    /// Gate counters: a tomato, b nugget, c mushroom, d cheese, e olive, f salami. A topping needs
    /// its counter at exactly 1 (cheese needs 0).
    /// </summary>
    public int a;
    public int b;
    public int c;
    public int d;
    public int e;
    public int f;

    Vector3 position;
    bool isPass;
    bool pizza_gp = true;
    bool pizza_gp_1 = true;
    public bool pizza_gp_3 = true;
    bool isPass_2;
    bool isBack;
    Vector3 org_pos;
    /// <summary>
    /// One flag per non-cheese topping. A flag turns false once its topping is placed, which allows
    /// only one of each, because Update resets the counters every frame anyway.
    /// </summary>
    public bool friend = true;
    public bool friend1 = true;
    public bool friend2 = true;
    public bool friend3 = true;
    public bool friend4 = true;


    // Use this for initialization
    void Start()
    {
        Object_position2 = transform.position;
        if (GameManager.Instance.CurrentLevel==1)
        {
            t4.SetActive(true);

        }

    }

    public void CoinsDataSystem()
    {
        if (SaveData.Instance.Coins >= 300)
        {
        }
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("pizza"))
        {
            Debug.Log("Good Man");
        }

        if (col.gameObject.CompareTag("tomato"))
        {
            // After cheese, Update keeps a at 1, so friend alone stops a second tomato.
            if (a == 1 && friend)
            {
                // Snapping works the same for every topping: reparent under the "item" child, swap
                // to the placed sprite, stop the topping from being dragged, resize, then set a
                // fixed local scale and offset.
                col.gameObject.transform.parent = gameObject.transform.Find("item");
                col.gameObject.GetComponent<Image>().sprite = items[0];
                col.gameObject.GetComponent<DragWork>().enabled = false;
                col.gameObject.GetComponent<Image>().SetNativeSize();
                col.gameObject.transform.localScale = new Vector3(0.89845f, 0.89845f, 1.123f);
                col.gameObject.transform.localPosition = new Vector3(3.6999f, 2.5f, 1.0000f);
                a++;
                friend = false;
                if (col.gameObject.GetComponent<ToppingType>())
                {
                    AddedToping.Add(col.GetComponent<ToppingType>().toppingData);
                }
            }
        }
        else if (col.gameObject.CompareTag("nugget"))
        {
            if (b == 1 && friend1)
            {

                col.gameObject.transform.parent = gameObject.transform.Find("item");
                col.gameObject.GetComponent<Image>().sprite = items[1];
                col.gameObject.GetComponent<DragWork>().enabled = false;
                col.gameObject.GetComponent<Image>().SetNativeSize();
                col.gameObject.transform.localScale = new Vector3(0.89845f, 0.89845f, 1.123f);
                col.gameObject.transform.localPosition = new Vector3(3.699f, 4.80f, 1.000f);
                b++;
                friend1 = false;
                if (col.gameObject.GetComponent<ToppingType>())
                {
                    AddedToping.Add(col.GetComponent<ToppingType>().toppingData);
                }
            }

        }
        else if (col.gameObject.CompareTag("mushroom"))
        {
            if (c == 1 && friend2)
            {
                col.gameObject.transform.parent = gameObject.transform.Find("item");
                col.gameObject.GetComponent<Image>().sprite = items[2];
                col.gameObject.GetComponent<DragWork>().enabled = false;
                col.gameObject.GetComponent<Image>().SetNativeSize();
                col.gameObject.transform.localScale = new Vector3(0.89845f, 0.89845f, 1.123f);
                col.gameObject.transform.localPosition = new Vector3(3.6999f, -0.2000f, 1.0000f);
                c++;
                friend2 = false;
                if (col.gameObject.GetComponent<ToppingType>())
                {
                    AddedToping.Add(col.GetComponent<ToppingType>().toppingData);
                }
            }
        }


        else if (col.gameObject.CompareTag("cheese"))
        {
            // d starts at 0, and only the cheese branch and the dragging branch of Update change
            // it. Once set to 1 it never returns to 0, so cheese is accepted only once.
            if (d == 0)
            {
                col.gameObject.transform.parent = gameObject.transform.Find("item");
                col.gameObject.GetComponent<Image>().sprite = items[3];
                col.gameObject.GetComponent<DragWork>().enabled = false;
                col.gameObject.GetComponent<Image>().SetNativeSize();
                col.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.00f);
                col.gameObject.transform.localPosition = new Vector3(-5.0f, -5.0f, 1.000f);
                // The topping flags are re-armed here so each topping can be placed once cheese is
                // down.
                friend = true;
                friend1 = true;
                friend2 = true;
                friend3 = true;
                friend4 = true;

                // The base becomes draggable only after cheese. While it is being dragged, Update
                // sets all counters to 2 and d to 1, so nothing is accepted in transit.
                gameObject.GetComponent<DragWork>().enabled = true;
                d++;
                a++;
                b++;
                c++;
                e++;
                f++;
                Object_position = back_pos.transform.localPosition;
                Debug.Log(Object_position);
                // isPass_2 is what makes Update hold the counters at 1 from the next frame onward.
                isPass_2 = true;
                if (GameManager.Instance.CurrentLevel == 1 && pizza_gp == true)
                {
                    t4.SetActive(false);
                    t5.SetActive(true);
                    pizza_gp = false;
                }
                if (col.gameObject.GetComponent<ToppingType>())
                {
                    AddedToping.Add(col.GetComponent<ToppingType>().toppingData);
                }
            }
        }



        else if (col.gameObject.CompareTag("olive"))

        {
            if (e == 1 && friend3)
            {
                col.gameObject.transform.parent = gameObject.transform.Find("item");
                col.gameObject.GetComponent<Image>().sprite = items[4];
                col.gameObject.GetComponent<DragWork>().enabled = false;
                col.gameObject.GetComponent<Image>().SetNativeSize();
                col.gameObject.transform.localScale = new Vector3(0.89845f, 0.89845f, 1.123f);
                col.gameObject.transform.localPosition = new Vector3(3.699f, 5.2999f, 1.000f);
                e++;

                friend3 = false;
                if (col.gameObject.GetComponent<ToppingType>())
                {
                    AddedToping.Add(col.GetComponent<ToppingType>().toppingData);
                }
            }
        }

        else if (col.gameObject.CompareTag("salami"))

        {
            if (f == 1 && friend4)
            {
                col.gameObject.transform.parent = gameObject.transform.Find("item");
                col.gameObject.GetComponent<Image>().sprite = items[5];
                col.gameObject.GetComponent<DragWork>().enabled = false;
                col.gameObject.GetComponent<Image>().SetNativeSize();
                col.gameObject.transform.localScale = new Vector3(0.89845f, 0.89845f, 1.123f);
                col.gameObject.transform.localPosition = new Vector3(-7, -5, 1);


                f++;
                friend4 = false;
                // On level 1, salami moves the tutorial on from t5 to t6, once only.
                if (GameManager.Instance.CurrentLevel == 1 && pizza_gp_1 == true)
                {
                    t5.SetActive(false);
                    t6.SetActive(true);
                    pizza_gp_1 = false;
                }
                if (col.gameObject.GetComponent<ToppingType>())
                {
                    AddedToping.Add(col.GetComponent<ToppingType>().toppingData);
                }
            }
        }


    }

    // Update is called once per frame
    void Update()
    {
        // Requires a DragWork component on this object; it is read every frame.
        if (gameObject.GetComponent<DragWork>().isDrag)
        {
            a = 2;
            b = 2;
            c = 2;
            e = 2;
            f = 2;
            d = 1;
        }
        else if (isPass_2)
        {


            a = 1;
            b = 1;
            c = 1;
            e = 1;
            f = 1;

        }
        else
        {
            a = 0;
            b = 0;
            c = 0;
            e = 0;
            f = 0;
        }
    }
}
