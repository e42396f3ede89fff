/*
 * On burger level 1, plays a timed sequence that shows each of Items[0] to Items[5] in turn, then
 * hides Panel and chef and enables the buttons. On level 2 or more it enables the buttons at once.
 * Other burger_lvl values change nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LevelActiveSelf : MonoBehaviour
{
    public GameObject[] Items,btn;
    public GameObject Panel,chef;
    void Start()
    {
        if (GameManager.Instance.burger_lvl == 1)
        {
            Items[0].SetActive(true);
            StartCoroutine(wait());
        }
      
        if(GameManager.Instance.burger_lvl >=2)
        {
            for (int i = 0; i < btn.Length; i++)
            {
                btn[i].gameObject.GetComponent<Button>().enabled = true;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Needs at least six Items. The full run takes 0.25 + 6 × 4 + 5 × 0.5 = 26.75 seconds of
    /// scaled time, so a Time.timeScale of 0 stalls it.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.25f);
        Items[0].SetActive(true);
        yield return new WaitForSeconds(4f);
        Items[0].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Items[1].SetActive(true);
        yield return new WaitForSeconds(4f);
        Items[1].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Items[2].SetActive(true);
        yield return new WaitForSeconds(4f);
        Items[2].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Items[3].SetActive(true);
        yield return new WaitForSeconds(4f);
        Items[3].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Items[4].SetActive(true);
        yield return new WaitForSeconds(4f);
        Items[4].SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Items[5].SetActive(true);
        yield return new WaitForSeconds(4f);
        Items[5].SetActive(false);
        
        Panel.SetActive(false);
        chef.SetActive(false);
        // Only the Button components are enabled; the btn objects' active state is not touched.
        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].gameObject.GetComponent<Button>().enabled = true;
        }

    }
}
