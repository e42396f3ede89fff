/*
 * Places food on a shared row of stove slots and switches tray visuals on level 1. Start counts
 * the unlocked sausage grills from SaveData, hiding their lock sprites, and zeroes the kabab and
 * chicken limits on early levels. Each Appearence method scans stove1 from index 0 up to its
 * limit, claims the first slot whose cooked_work flag for that food is false, activates it and
 * increments a GameManager counter. Each food uses its own flag, so a slot taken by one food still
 * looks free to the others.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class DemoButton : MonoBehaviour
{
    public GameObject chip_2;
    public GameObject chip_3;
   
    public GameObject t7;
    public GameObject t8;
    public GameObject t9;

    
    [Header("Burger")]
    public GameObject t2;
    public GameObject t3;
    public GameObject t5;
    public GameObject t6;
    /// <summary>
    /// Slots shared by all four Appearence methods. Each needs a cooked_work component, and the
    /// sausage and kabab paths also need a child at index 0.
    /// </summary>
    public GameObject[] stove1;

    public Sprite[] cooked_food;
    public Sprite[] burnt_food;
    public Sprite[] raw_food;
    
    public int wastageDeduction;
    public static DemoButton instance;
    public int KababGrillvalue;
  
    public int SausageGrillvalue;
    public int ChickenGrillvalue;
    int friesSlotCount;
    bool chips_burger = true;
    bool chips_pizza = true;
    bool burger = true;
    public GameObject[] SausagelockSprite;




    private void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
       
        // Fries may use every slot; the grill foods are limited by unlocks or level rules.
        friesSlotCount = stove1.Length;

        // Used as a count of leading stove1 slots, so it must not exceed stove1.Length.
        SausageGrillvalue = UnlockedGrillValues(0, 1, SausagelockSprite);
        // Levels 1 and 2 set both limits to 0, so kababAppearence and chickenAppearence place
        // nothing; levels 3 and 4 zero only chicken.
        if(GameManager.Instance.CurrentLevel == 1 || GameManager.Instance.CurrentLevel == 2)
        {
            KababGrillvalue = 0;
            ChickenGrillvalue = 0;
        }
        if (GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4)
        {
            ChickenGrillvalue = 0;
           
        }

    }

    /// <summary>
    /// Counts the unlocked grills of one type on the first grill stove in SaveData and hides the
    /// lock sprite at each unlocked index. locksprite needs at least as many entries as that type
    /// has grills.
    /// </summary>
    public int UnlockedGrillValues(int GrillStoveIndex , int GrillTypeIndex, GameObject[] locksprite)
    {
        int count = 0;
        for (int i = 0; i < SaveData.Instance.grillStoves[0].grillTypes[GrillTypeIndex].grills.Length; i++)
        {
            if (SaveData.Instance.grillStoves[0].grillTypes[GrillTypeIndex].grills[i].Unlocked)
            {
                locksprite[i].SetActive(false);
                count++;
            }
        }
        return count;
    }

    private void FixedUpdate()
    {
        
    }


    public void sausageAppearence()
    {
        //Manage level 1 tray increment param
        if (GameManager.Instance.CurrentLevel == 1 && burger)
        {
            // The burger flag limits this swap to the first sausage placed in level 1.
            t2.SetActive(false);
            t3.SetActive(true);
            burger = false;
        }




        // With every slot in range already holding a sausage, nothing happens.
        for (int i = 0; i < SausageGrillvalue; i++)
        {

            if ( stove1[i].GetComponent<cooked_work>().sausageTray == false)
            {
                Debug.Log(i);
                stove1[i].SetActive(true);
                stove1[i].transform.GetChild(0).gameObject.SetActive(true);

                stove1[i].GetComponent<cooked_work>().sausageTray = true;
                stove1[i].GetComponent<cooked_work>().sausage = true;


                GameManager.Instance.count_stove1 += 1;
                break;

            }
        }







    }

    public void kababAppearence()
    {
        for (int i = 0; i < instance.KababGrillvalue ; i++)
        {
            if (stove1[i].GetComponent<cooked_work>().KababTray == false )
            {
                stove1[i].SetActive(true);
                stove1[i].transform.GetChild(0).gameObject.SetActive(true);

                stove1[i].GetComponent<cooked_work>().KababTray = true;
                stove1[i].GetComponent<cooked_work>().kabab = true;

                GameManager.Instance.count_stove2 += 1;
                break;
            }

        }




    }
    public void chickenAppearence()
    {
        for (int i = 0; i < instance.ChickenGrillvalue; i++)
        {

            if (stove1[i].GetComponent<cooked_work>().ChickenTray == false)
            {
                stove1[i].SetActive(true);

                stove1[i].GetComponent<cooked_work>().ChickenTray = true;
                stove1[i].GetComponent<cooked_work>().chicken = true;

                GameManager.Instance.count_stove3 += 1;
                break;
            }
        }







    }

    public void FriesAppearence()
    {
        // Each level 1 tray swap runs only on the first fries placed. The chip drag handlers are
        // set on every call: off on level 1, on for all other levels.
        if (GameManager.Instance.CurrentLevel == 1 && chips_pizza == true)
        {
            t7.SetActive(false);
            t8.SetActive(true);
            chips_pizza = false;
        }

        if (GameManager.Instance.CurrentLevel == 1 && chips_burger == true)
        {
            t5.SetActive(false);
            t6.SetActive(true);
            chips_burger = false;
        }


        if (GameManager.Instance.CurrentLevel == 1)
        {
            chip_2.GetComponent<DragWork>().enabled = false;
            chip_3.GetComponent<DragWork>().enabled = false;

        }
        else
        {
            chip_2.GetComponent<DragWork>().enabled = true;
            chip_3.GetComponent<DragWork>().enabled = true;
        }

        for (int i = 0; i < friesSlotCount; i++)
        {

            if (stove1[i].GetComponent<cooked_work>().FriesTray == false)
            {
                stove1[i].SetActive(true);

                stove1[i].GetComponent<cooked_work>().FriesTray = true;

                GameManager.Instance.count_tray += 1;
                break;
            }

        }






    }
}
