using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// From level 2 through 40, enables the buttons at indexes 1 to 3; index 0 is never touched here.
/// </summary>
public class TestTutorial : MonoBehaviour
{
    public GameObject[] Items_btn;
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least four entries in Items_btn on these levels.
        if (GameManager.Instance.CurrentLevel >=2 && GameManager.Instance.CurrentLevel <= 40)
        {
            Items_btn[1].GetComponent<Button>().enabled = true;
            Items_btn[2].GetComponent<Button>().enabled = true;
            Items_btn[3].GetComponent<Button>().enabled = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
