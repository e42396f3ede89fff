/*
 * Holds the juicer's shared values: JuiceTimer, the per-frame fill step that the glasses read, and
 * positionstore, where the glasses sit and return. At Start it shows the locked-glass marker,
 * unlocks glass 1 if save data allows, and runs glass_working once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class juicer_workPizza : MonoBehaviour {
    
    public GameObject[] glasses;

    public Transform positionstore;
    public float JuiceTimer;
    public static juicer_workPizza instance;
    public GameObject locked_glass;
    void Start() {
        if(instance == null)
        {
            instance = this;
        }
        locked_glass.SetActive(true);
        GlassUnlocked();
        StartCoroutine("glass_working");

    }

    public void GlassUnlocked()
    {
        // The scan skips entry 0; an unlocked entry named Glass reveals glasses[1].
        for (int i = 1; i < SaveData.Instance.Pizza.Count; i++)
        {
            if (SaveData.Instance.Pizza[i].Name == "Glass" && SaveData.Instance.Pizza[i].Unlocked)
            {
                Debug.Log("Pak");
                glasses[1].SetActive(true);
                locked_glass.SetActive(false);
            }
        }
    }

    void FixedUpdate() {


    }
    IEnumerator glass_working()
    {
        for (int i = 0; i < 2; i++)
        {
            if (!glasses[i].GetComponent<juice_makingPizza>().given && !glasses[i].GetComponent<juice_makingPizza>().waiting)
            {
                

                glasses[i].transform.localPosition = positionstore.transform.localPosition;
                GetComponent<BoxCollider>().enabled = true;
                // Each idle glass placed adds a 2.25 second wait before the next one.
                yield return new WaitForSeconds(2.25f);
            }

        }
    }
}
