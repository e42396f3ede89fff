/*
 * Runs a six-step tutorial on burger level 1. Start shows Items[0] and every Screen object, and
 * each public step _t1 to _t5 hides the current item and shows the next. _t6 hides the last item,
 * panel and chef and enables the btn Button components. From burger level 2 on, Start hides
 * Items[0] and the screens instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScreenButtonWork : MonoBehaviour
{
    public GameObject[] Items,btn;

   public  GameObject panel,chef;
   public GameObject[] Screen;

   // Start is called before the first frame update
    void Start()
    {
        if(GameManager.Instance.burger_lvl == 1)
        {
            Items[0].SetActive(true);
            for (int i = 0; i < Screen.Length; i++)
            {
                Screen[i].SetActive(true);
            }
        }
        if(GameManager.Instance.burger_lvl >= 2)
        {
            Items[0].SetActive(false);
            for (int i = 0; i < Screen.Length; i++)
            {
                Screen[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each step toggles fixed indexes without checking which item is showing, so calling the steps
    /// out of order can leave two items active.
    /// </summary>
    public void _t1()
    {
        Items[0].SetActive(false);
        Items[1].SetActive(true);
    }
    public void _t2()
    {
        Items[1].SetActive(false);
        Items[2].SetActive(true);
    }
    public void _t3()
    {
        Items[2].SetActive(false);
        Items[3].SetActive(true);
    }
    public void _t4()
    {
        Items[3].SetActive(false);
        Items[4].SetActive(true);
    }
    public void _t5()
    {
        Items[4].SetActive(false);
        Items[5].SetActive(true);
    }
    public void _t6()
    {
        Items[5].SetActive(false);
        panel.SetActive(false);
        chef.SetActive(false);
        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].gameObject.GetComponent<Button>().enabled = true;
        }
    }
}
