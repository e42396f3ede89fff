using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the level-1 tutorial hint for whichever step object in t is active. Checks run in index
/// order, so if several are active the highest one sets the text.
/// </summary>
public class check : MonoBehaviour
{
    public GameObject[] t;
    public Text Data;
    public GameObject Panel;
    public GameObject chef;
    bool stop = true;
    bool waiting;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.CurrentLevel ==1)
        {
            Panel.SetActive(true);
            chef.SetActive(true);
            if (t[0].activeSelf == true)
            {
                Data.text = "Click on Bun";
            }
            if (t[1].activeSelf == true)
            {
                Data.text = "Click on Sasuages";
            }
            // The stop flag gates the Wait to Cook hint. Once wait() finishes it is false, so this
            // branch stops setting text. The waiting flag starts wait() once.
            if (t[2].activeSelf == true && stop == true)
            {
                Data.text = "Wait to Cook";
                if (!waiting)
                {
                    waiting = true;
                    StartCoroutine(wait());
                }
            }
            if (t[3].activeSelf == true)
            {
                Data.text = "Drag Bun";
            }
            if (t[4].activeSelf == true)
            {
                Data.text = "Click On Fries";
            }
            if (t[5].activeSelf == true)
            {
                Data.text = "Drag Fries";
            }
            if (t[6].activeSelf == true)
            {
                Data.text = "Drag Coke";
            }
        }
    }

    IEnumerator wait()
    {
        // After 3.88 seconds the hint moves on to the sausage step.
        yield return new WaitForSeconds(3.88f);
        Data.text = "Click on Sasuages";
        stop = false;
    }
}
