/*
 * Shows a step-by-step text hint for a donut, cake, coffee and shake order while the current level
 * is 1. Every frame Update makes Panel and chef visible and rewrites Data from whichever objects
 * in t are active, checked from index 0 upward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class check2 : MonoBehaviour
{
    public GameObject[] t;
    public Text Data;
    public GameObject Panel;
    public GameObject chef;
    bool stop = true;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Outside level 1 Update writes nothing, leaving the last hint on screen.
        if (GameManager.Instance.CurrentLevel == 1)
        {
            Panel.SetActive(true);
            chef.SetActive(true);
            // Each check overwrites the one before, so the highest active index decides the text;
            // t[1] and t[5] both give Wait to Cook, so those two steps show the same hint. t needs
            // at least ten elements, or indexing t[9] throws.
            if (t[0].activeSelf == true)
            {
                Data.text = "Click on Donut";
            }
            if (t[1].activeSelf == true)
            {
                Data.text = "Wait to Cook";
            }
            if (t[2].activeSelf == true)
            {
                Data.text = "Click on Donut";
            }
            if (t[3].activeSelf == true)
            {
                Data.text = "Drag Donut";
            }
            if (t[4].activeSelf == true)
            {
                Data.text = "Click on Cakes";
            }
            if (t[5].activeSelf == true)
            {
                Data.text = "Wait to Cook";
            }
            if (t[6].activeSelf == true)
            {
                Data.text = "Drag Cake";
            }
            if (t[7].activeSelf == true)
            {
                Data.text = "Drag Coffe";
            }
            if (t[8].activeSelf == true)
            {
                Data.text = "Click On Shake";
            }
            if (t[9].activeSelf == true)
            {
                Data.text = "Drag Shake";
            }
        }
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(6f);
        Data.text = "Click on Sasuages";
        stop = false;
    }
}
