/*
 * Controls the oven button. A press puts the first cake not already in the oven into it, but only
 * if the oven is free, and disables the button until Cake_Making finishes baking. CakeReset
 * returns a plated cake to its empty, hidden state, clearing its toppings and tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cakeworking : MonoBehaviour
{
    public GameObject t5, t6;
    public GameObject[] cake;
    public static Cakeworking instance;
    int cakeCount;
    public GameObject Oven;
    public Sprite EmptynOven;
    public bool OvenOccupied;
    public Image timer;
    public Transform[] pos;
    bool donut_gp = true;
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }

        // The length is cached at start, so the cake array must not change size afterwards.
        cakeCount = cake.Length;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartBaking_Cake()
    {

        // On level 1, t5 is hidden on the first press only.
        if (GameManager.Instance.CurrentLevel == 1)
        {
            if (donut_gp)
            {
                t5.SetActive(false);
                donut_gp = false;
            }

        }
        for (int i = 0; i < cakeCount; i++)
        {
            // Because of the break, at most one cake starts per press. If the oven is already
            // occupied, no cake starts and the button is left unchanged.
            if (!cake[i].GetComponent<Cake_Making>().CakeInOven && !OvenOccupied)
            {
                timer.fillAmount = 0;
                cake[i].SetActive(true);
                OvenOccupied = true;
                cake[i].GetComponent<Cake_Making>().CakeInOven = true;
                cake[i].GetComponent<Cake_Making>().Cake = true;
                gameObject.GetComponent<Button>().interactable = false;
                break;
            }
        }
    }

    public void CakeReset(GameObject cake)
    {
        gameObject.GetComponent<Button>().interactable = true;
        cake.GetComponent<CakePlatting>().CakePlated = false;
        cake.GetComponent<DragWork>().enabled = false;
        // Clears topping tracking: the tag goes back to Cake0 and children 0 and 1 are hidden, so
        // the plate object needs at least two children.
        GameManager.Instance.CakeTagNumber = 0;
        cake.tag = "Cake0";
        cake.transform.GetChild(0).gameObject.SetActive(false);
        cake.transform.GetChild(1).gameObject.SetActive(false);
        cake.GetComponent<CakePlatting>().CreamTopping = false;
        cake.GetComponent<CakePlatting>().CherryTopping = false;

        // Only objects named cake4, cake5 or cake6 get a fixed local position back. Any other
        // object keeps the position it was dragged to.
        if (cake.name == "cake4")
            cake.transform.localPosition = new Vector2(-117f,251);
        if (cake.name == "cake5")
            cake.transform.localPosition = new Vector2(-52.9f, 362);
        if (cake.name == "cake6")
            cake.transform.localPosition = new Vector2(-1, 459);
        cake.SetActive(false);
    }
}
