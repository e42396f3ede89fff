/*
 * Holds the state of one plated sandwich: bun, sausage, ketchup and mayo flags, plus a level-1
 * tutorial flag. reset is reached through the static instance but works only on the object it is
 * given and that object's components. It deactivates the sandwich and moves it by name to a fixed
 * local position. It then restores the empty bun sprite and "Sandwich0" tag, lowers the
 * GameManager counters and clears any sauce layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class sandwich_platting : MonoBehaviour
{
    public GameObject Fries_btn;
    public GameObject t4;
    public GameObject t5;
    public bool sandwich_bunPlated;
    public static sandwich_platting instance;
    public Sprite emptybun;
    int count;
    Vector3 position;
    public bool sausage_Plated;
    public bool ketchup_added;
    public GameObject ketchupLayer;
    public bool mayo_added;
    public GameObject MayoLayer;
    public bool burger = true;

    private void OnEnable()
    {
        // The count guard means the position is captured on the first enable only, not on later
        // re-enables.
        if (count == 0)
        {
            position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            count = 1;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void reset(GameObject col)
    {
        col.SetActive(false);

        if (col.name == "s1")
        {
            // Only s1, s3 and s5 have home positions; any other name keeps its current position.
            col.transform.localPosition = new Vector3(197.8f, 38.8f, 0f);
        }
        if (col.name == "s3")
        {
            col.transform.localPosition = new Vector3(220f, 158f, 0f);
        }

        if (col.name == "s5")
        {
            col.transform.localPosition = new Vector3(233f, 268f, 0f);
        }
        col.GetComponent<Image>().sprite = emptybun;
        // The tag is reset to type 0, matching the SandwichTagNumber of 0 set below.
        col.tag = "Sandwich0";


        // Undoes the bun and plate counts that Sandwich_Appearance raised, and lowers the sausage
        // count.
        GameManager.Instance.sandwichBun_value = GameManager.Instance.sandwichBun_value - 1;
        GameManager.Instance.plate_value1 = GameManager.Instance.plate_value1 - 1;
        GameManager.Instance.count_sausageInPlate = GameManager.Instance.count_sausageInPlate - 1;
        // Returns the sandwich type that customer_manage checks on the next delivery to type 0.
        GameManager.Instance.SandwichTagNumber = 0;
        // Sauce flags are cleared only when their layer is showing, so an added sauce always goes
        // together with a visible layer.
        if (col.GetComponent<sandwich_platting>().ketchupLayer.activeSelf == true)
        {
            col.GetComponent<sandwich_platting>().ketchup_added = false;
            col.GetComponent<sandwich_platting>().ketchupLayer.SetActive(false);
        }

        if (col.GetComponent<sandwich_platting>().MayoLayer.activeSelf == true)
        {
            col.GetComponent<sandwich_platting>().mayo_added = false;
            col.GetComponent<sandwich_platting>().MayoLayer.SetActive(false);
        }
    }

}
