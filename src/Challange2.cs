/*
 * Shows a level-specific instruction at Start by setting the panel active and writing one entry of
 * instruction into Data. The four level lists don't overlap, so at most one block runs, and levels
 * 1 and above 20 leave the panel as it was.
 */
using UnityEngine;
using UnityEngine.UI;
public class Challange2 : MonoBehaviour
{
    public GameObject Isntruction_panel;
    public Text Data;
    public string[] instruction;
    void Start()
    {
        if(GameManager.Instance.CurrentLevel == 2)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[1];
        }
        if(GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 13 || GameManager.Instance.CurrentLevel == 15)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[2];
        }
        if(GameManager.Instance.CurrentLevel == 5 || GameManager.Instance.CurrentLevel == 10 || GameManager.Instance.CurrentLevel == 14)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[3];
        }
        // The highest index read is 4, so instruction needs at least five entries for levels 7, 12
        // and 16 to 20.
        if(GameManager.Instance.CurrentLevel == 7 || GameManager.Instance.CurrentLevel == 12 || GameManager.Instance.CurrentLevel ==16 || GameManager.Instance.CurrentLevel ==17 || GameManager.Instance.CurrentLevel ==18 || GameManager.Instance.CurrentLevel ==19 || GameManager.Instance.CurrentLevel ==20)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[4];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
