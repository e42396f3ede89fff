/*
 * Unlocks the Button components in btn, at Start once burger_lvl reaches 2, or when _Gone closes
 * the tutorial by hiding t6, Panel and Chef.
 */
using UnityEngine;
using UnityEngine.UI;

public class sixx : MonoBehaviour
{
    public GameObject t6;
    public GameObject Panel;
    public GameObject Chef;
    public GameObject[] btn;
    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.Instance.burger_lvl >= 2)
        {
            for (int a = 0; a < btn.Length; a++)
            {
                // Each btn entry must carry a Button, since GetComponent returns null otherwise
                // and enabling it throws.
                btn[a].GetComponent<Button>().enabled = true;
            }
        }
    }
    public void _Gone()
    {
        t6.SetActive(false);
        Panel.SetActive(false);
        Chef.SetActive(false);
        for (int a = 0; a < btn.Length; a++)
        {
            btn[a].GetComponent<Button>().enabled = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
