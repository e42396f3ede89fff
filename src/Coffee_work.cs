using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns on the unlocked glasses and places them at the machine one at a time.
/// </summary>
public class Coffee_work : MonoBehaviour
{
    public GameObject[] glasses;
    int glassCount;
    public Transform positionstore;
    public float JuiceTimer;
    public GameObject[] items_Coffee;
    public static Coffee_work instance;
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        glassCount = GlassUnlocked();
        StartCoroutine("glass_working");

    }

    /// <summary>
    /// Glasses from index 1 upward all depend on the same unlock flag, so it is all or none. With 3
    /// glasses unlocked, glassCount becomes 2 here and the method returns 3, which counts glass 0.
    /// </summary>
    public int GlassUnlocked()
    {

        for (int i = 1; i < glasses.Length; i++)
        {
            if (SaveData.Instance.CofMachine[0].Unlocked == true)
            {
                glasses[i].SetActive(true);
                glassCount = glassCount + 1;
            }
        }
        return glassCount + 1;
    }

    void FixedUpdate()
    {

    }

    IEnumerator glass_working()
    {

        // Runs once over the glasses, 2 s apart. A glass that is full or was just given away is
        // skipped and not placed again by this loop.
        for (int i = 0; i < glassCount; i++)
        {

            yield return new WaitForSeconds(2f);
            if (glasses[i].GetComponent<CoffeeMaking>().given == false && glasses[i].GetComponent<CoffeeMaking>().waiting == false)
            {
                glasses[i].transform.localPosition = this.positionstore.transform.localPosition;
                this.gameObject.GetComponent<BoxCollider>().enabled = true;
                yield return new WaitForSeconds(1.0f);
            }

        }

    }


}
