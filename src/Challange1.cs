/*
 * At Start, shows an instruction in the panel for levels 2 to 40, choosing the text by level. The
 * first check gives every level in that range instruction[0], and the two listed-level checks that
 * follow can overwrite it, so the last match wins. Level 1 and levels above 40 leave the panel
 * untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class Challange1 : MonoBehaviour
{
    public GameObject Isntruction_panel;
    public Text Data;
    public string[] instruction;
    // Start is called before the first frame update
    void Start()
    {
        if(GameManager.Instance.CurrentLevel >=2 && GameManager.Instance.CurrentLevel <= 40)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[0];
        }
        // Levels here replace instruction[0] with instruction[1]. Levels 11, 15, 20, 23, 24, 25,
        // 26 and 36 also appear in the next check and end with instruction[2].
        if(GameManager.Instance.CurrentLevel == 7 || GameManager.Instance.CurrentLevel == 10 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 12 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 18 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 21 || GameManager.Instance.CurrentLevel == 22 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 28 || GameManager.Instance.CurrentLevel == 29 || GameManager.Instance.CurrentLevel == 30 || GameManager.Instance.CurrentLevel == 36 || GameManager.Instance.CurrentLevel == 38 || GameManager.Instance.CurrentLevel == 39)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[1];
        }
        // This check is evaluated last, so level 3, for example, shows instruction[2] after first
        // receiving instruction[0]. The array needs at least three entries.
        if(GameManager.Instance.CurrentLevel == 3 || GameManager.Instance.CurrentLevel == 4 || GameManager.Instance.CurrentLevel == 6 || GameManager.Instance.CurrentLevel == 8 || GameManager.Instance.CurrentLevel == 9 || GameManager.Instance.CurrentLevel == 11 || GameManager.Instance.CurrentLevel == 15 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 16 || GameManager.Instance.CurrentLevel == 17 || GameManager.Instance.CurrentLevel == 19 || GameManager.Instance.CurrentLevel == 20 || GameManager.Instance.CurrentLevel == 23 || GameManager.Instance.CurrentLevel == 24 || GameManager.Instance.CurrentLevel == 25 || GameManager.Instance.CurrentLevel == 26 || GameManager.Instance.CurrentLevel == 32 || GameManager.Instance.CurrentLevel == 33 || GameManager.Instance.CurrentLevel == 36)
        {
            Isntruction_panel.SetActive(true);
            Data.text = instruction[2];
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
