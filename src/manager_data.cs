/*
 * On Start, shows the basic object at level 1, starts a timed popup on a fixed set of levels, then
 * runs five checks over the saved grill, plate, grade, juice and stove lists. MainScreen switches
 * to the StoreManager scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Manager_Data : MonoBehaviour
{
    public GameObject Tut;
    public GameObject pop;
    public GameObject basic;

    private void Start()
    {
        if (GameManager.Instance.CurrentLevel == 1)
        {
            basic.SetActive(true);
        }

        // The order of levels in this test does not matter; at any of these six levels, pop shows
        // two minutes after Start.
        if (GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 18 || GameManager.Instance.CurrentLevel == 10 ||
            GameManager.Instance.CurrentLevel == 13 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17)
        {
            StartCoroutine(wait());
        }
    
        CheckGrills();
        CheckPlates();
        CheckIngredient();
        JuiceMachineUpgrade();
        StoveAll();
    }
    /// <summary>
    /// Unity stops this coroutine if the GameObject is deactivated or destroyed, in which case pop
    /// never appears.
    /// </summary>
    IEnumerator wait()
	{
		// WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds the popup back for as
		// long as it stays 0.
		yield return new WaitForSeconds(120);
        pop.SetActive(true);
    }
    public void CheckGrills()
    {
        for(int i = 0; i < SaveData.Instance.grillStoves.Count; i++)
        {
            // Each saved grill stove holds grillTypes, each of those holds grills, and every
            // grill's Unlocked flag is visited.
            for(int j = 0; j < SaveData.Instance.grillStoves[i].grillTypes.Length; j++)
            {
                for(int k = 0; k < SaveData.Instance.grillStoves[i].grillTypes[j].grills.Length; k++)
                {
                    if(SaveData.Instance.grillStoves[i].grillTypes[j].grills[k].Unlocked)
                    {
                    }
                    else if(!SaveData.Instance.grillStoves[i].grillTypes[j].grills[k].Unlocked)
                    {
                    }
                }
            }
        }
    }
    public void CheckPlates()
    {
        for(int i = 0; i < SaveData.Instance.plates.Count; i++)
        {
            if(SaveData.Instance.plates[i].Unlocked)
            {
                
            }
            else if(!SaveData.Instance.plates[i].Unlocked)
            {
            }
        }
    }
    public void CheckIngredient()
    {
       for(int i = 0; i < SaveData.Instance.Grade.Count; i++)
        {
            if(SaveData.Instance.Grade[i].Unlocked)
            {
            }
            else if(!SaveData.Instance.Grade[i].Unlocked)
            {
            }
        }
    }
    public void JuiceMachineUpgrade()
    {
        for(int i = 0; i < SaveData.Instance.juice.Count; i++)
        {
            if(SaveData.Instance.juice[i].Unlocked)
            {
            }
            else if(!SaveData.Instance.juice[i].Unlocked)
            {
            }
        }
    }
    public void StoveAll()
    {
        for(int i = 0; i < SaveData.Instance.Stoved.Count; i++)
        {
            if(SaveData.Instance.Stoved[i].Unlocked)
            {
            }
            else if(!SaveData.Instance.Stoved[i].Unlocked)
            {
            }
        }
    }
    public void MainScreen()
    {
         // Loading by name requires a scene named StoreManager in the build settings.
         SceneManager.LoadScene("StoreManager");
    }
}
