/*
 * Shows a step-by-step text hint for a pizza, fries and coke order while the current level is 1.
 * Each frame Update makes Panel and chef visible, then checks the objects in t in index order and
 * writes the matching hint into Data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class check1 : MonoBehaviour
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
        // When the level is not 1 nothing is touched, so Data keeps whatever text it last had.
        if (GameManager.Instance.CurrentLevel == 1)
        {
            Panel.SetActive(true);
            chef.SetActive(true);
            // The checks are independent, so with several objects active the highest index wins:
            // if t[1] and t[3] are both active, Data ends the frame as Drag Cheese. t needs at
            // least nine elements, or indexing t[8] throws.
            if (t[0].activeSelf == true)
            {
                Data.text = "Click on Pizza";
            }
            if (t[1].activeSelf == true)
            {
                Data.text = "Wait to Cook";
            }
            if (t[2].activeSelf == true)
            {
                Data.text = "Click on Pizza";
            }
            if (t[3].activeSelf == true)
            {
                Data.text = "Drag Cheese";
            }
            if (t[4].activeSelf == true)
            {
                Data.text = "Drag Pepproni";
            }
            if (t[5].activeSelf == true)
            {
                Data.text = "Drag Pizza";
            }
            if (t[6].activeSelf == true)
            {
                Data.text = "Click On Fries";
            }
            if (t[7].activeSelf == true)
            {
                Data.text = "Drag Fries";
            }
            if (t[8].activeSelf == true)
            {
                Data.text = "Drag Coke";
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
