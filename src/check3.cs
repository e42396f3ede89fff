/*
 * Runs the level-1 tutorial of the menu screen and shows kitchen-specific objects. Start shows the
 * hint Panel and chef once when burger_lvl is 1, and shows p2 with box2 or p3 with box3 depending
 * on the saved kitchen value. Update then labels whichever UI object in t is active, and
 * CheckLevel or CheckLevel_2 hide the matching kitchen objects again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class check3 : MonoBehaviour
{
    public GameObject[] t;
    public Text Data;
    public GameObject Panel;
    public GameObject chef;

    public GameObject p2;
    public GameObject box2;
    public GameObject p3;
    public GameObject box3;

    bool stop = true;
    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.Instance.burger_lvl == 1)
        {
            Panel.SetActive(true);
            chef.SetActive(true);
        }

        // Kitchen values other than 2 or 3 leave all four objects in their scene state.
        if (SaveData.Instance.kitchen == 2)
        {
            p2.SetActive(true);
            box2.SetActive(true);
        }
        if (SaveData.Instance.kitchen == 3)
        {
            p3.SetActive(true);
            box3.SetActive(true);
        }

    }
    public void CheckLevel()
    {
        p2.SetActive(false);
        box2.SetActive(false);

    }
    public void CheckLevel_2()
    {
        p3.SetActive(false);
        box3.SetActive(false);

    }
    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.burger_lvl == 1)
        {
            // Later checks overwrite earlier ones, so the highest active index from 0 to 5 sets
            // Data; t needs at least six elements.
            if (t[0].activeSelf == true)
            {
                Data.text = "Energy Purchase Panel";
            }
            if (t[1].activeSelf == true)
            {
                Data.text = "Coin Purchase Panel";
            }
            if (t[2].activeSelf == true)
            {
                Data.text = "Gems Purchase Panel";
            }
            if (t[3].activeSelf == true)
            {
                Data.text = "Store Button";
            }
            if (t[4].activeSelf == true)
            {
                Data.text = "Back Button";
            }
            if (t[5].activeSelf == true)
            {
                Data.text = "Play Button";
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
