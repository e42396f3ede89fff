/*
 * Sets up the coffee scene at start from save data and the current level. Level 1 shows the basics
 * object, and levels 9, 13, 19, 23, 27, 31 and 36 show pop after a delay. When CofMachine entry 1
 * is unlocked, every object in parts is activated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Coffe_2 : MonoBehaviour
{
    public GameObject Tut;
    public GameObject pop;
    public GameObject basics;
    public GameObject[] parts;
    void Start()
    {
        if (GameManager.Instance.CurrentLevel == 1)
        {
            basics.SetActive(true);
        }
        if (GameManager.Instance.CurrentLevel == 9  || GameManager.Instance.CurrentLevel == 13  ||GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 23 ||GameManager.Instance.CurrentLevel == 27 || GameManager.Instance.CurrentLevel == 31 ||GameManager.Instance.CurrentLevel == 36 )
        {
        StartCoroutine(wait());

        }
        
        if(SaveData.Instance.CofMachine[1].Unlocked)
        {
            for(int i=0;i<parts.Length;i++)
            {
                parts[i].SetActive(true);
            }
        }

    }
    IEnumerator wait()
    {       
        // WaitForSeconds runs on scaled time, so the 120 seconds stretch while Time.timeScale is
        // below 1.
        yield return new WaitForSeconds(120);
        pop.SetActive(true);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
