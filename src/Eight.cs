/*
 * Enables the Button components in btn at Start once burger_lvl is 2 or more, and _Gone does the
 * same after hiding t8, Panel and Chef. Only the Button components are toggled; the objects'
 * active state is left alone.
 */
using UnityEngine;
using UnityEngine.UI;
public class Eight : MonoBehaviour
{
    public GameObject t8;
    public GameObject Panel,Chef;
    public GameObject[] btn;
    // Start is called before the first frame update
    void Start()
    {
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
    public void _Gone()
    {
        t8.SetActive(false);
        Panel.SetActive(false);
        Chef.SetActive(false);
        for (int i = 0; i < btn.Length; i++)
        {
            btn[i].gameObject.GetComponent<Button>().enabled = true;
        }
    }
}
