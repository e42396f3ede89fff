/*
 * Picks one of the instruction strings for the current level at Start and shows it in the
 * instruction panel. The three level checks run in order, and each match overwrites Data.text, so
 * the last matching block decides the text. A level in none of them leaves the panel as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class Challange : MonoBehaviour
{
    /// <summary>
    /// Each matching block activates this panel; nothing here hides it again.
    /// </summary>
    public GameObject Isntruction_panel;
    public Text Data;
    /// <summary>
    /// Needs as many entries as the highest index a level reads: level 36 reads indexes 0 and 1,
    /// and level 40 reads 0 and 2.
    /// </summary>
    public string[] instruction;
    void Start()
    {
        if(GameManager.Instance.CurrentLevel == 2 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 7 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 10 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 13 || GameManager.Instance.CurrentLevel == 14 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 18 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 21 || GameManager.Instance.CurrentLevel == 22 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 27 || GameManager.Instance.CurrentLevel == 29 || GameManager.Instance.CurrentLevel == 31 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 34 || GameManager.Instance.CurrentLevel == 35 || GameManager.Instance.CurrentLevel == 36 || GameManager.Instance.CurrentLevel == 37 || GameManager.Instance.CurrentLevel == 38 || GameManager.Instance.CurrentLevel == 39 || GameManager.Instance.CurrentLevel == 40)
        {
            Isntruction_panel.SetActive(true);
            Data.text= instruction[0];
        }
        // Levels here that also matched above, such as 4 and 9, end with instruction[1] because
        // this assignment comes later.
        if(GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 36)
        {
            Isntruction_panel.SetActive(true);
            Data.text= instruction[1];
        }
        // This check runs last, so level 40, which also matched the first block, shows
        // instruction[2].
        if(GameManager.Instance.CurrentLevel == 40)
        {
            Isntruction_panel.SetActive(true);
            Data.text=instruction[2];
        }
    }
    void Update()
    {

    }
    
}
