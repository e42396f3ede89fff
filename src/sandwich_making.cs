/*
 * Places sandwich buns on plates. At start it counts the first three SaveData plates that are
 * unlocked and hides the lock sprite of each. Sandwich_Appearance puts a bun on the first free
 * plate among the first PlatesValue plates, marks it occupied and raises the GameManager bun and
 * plate counters. customer_manage.SandwichTypes frees the plate later, and sandwich_platting.reset
 * lowers the counters again.
 */
using UnityEngine;
using UnityEngine.UI;

public class sandwich_making : MonoBehaviour
{
    public GameObject sausage;
    public GameObject t1;
    public GameObject t2;
    public static sandwich_making instance;

    public GameObject[] sandwiches;
    public GameObject[] plates;
    public GameObject[] platesSprite;
    int PlatesValue;
    bool gp_burger = true;

    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.Instance.CurrentLevel == 1)
        {
            t1.SetActive(true);
        }

        if (instance == null)
        {
            instance = this;
        }

        // Stores a count, not indexes; Sandwich_Appearance uses plates 0 up to PlatesValue − 1.
        PlatesValue = UnlockedPlates();
    }

    public int UnlockedPlates()
    {

        int count = 0;
        for (int i = 0; i < 3; i++)
        {
            if (SaveData.Instance.plates[i].Unlocked == true)
            {
                Debug.Log("plate name: " + SaveData.Instance.plates[i].Name + "unlocked : " + SaveData.Instance.plates[i].Unlocked);
                platesSprite[i].SetActive(false);
                count++;
            }
        }
        return count;
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void Sandwich_Appearance(int val)
    {
        // Level-1 tutorial step, done only on the first call. It swaps hint t1 for t2 and enables
        // the sausage button.
        if (GameManager.Instance.CurrentLevel == 1 && gp_burger)
        {
            t1.SetActive(false);
            t2.SetActive(true);
            sausage.GetComponent<Button>().enabled = true;

            gp_burger = false;
        }

        // The break means one call places at most one bun. If every plate in range is occupied,
        // nothing changes.
        for (int i = 0; i < PlatesValue; i++)
        {
            if (plates[i].GetComponent<platting_food>().plate_occupied == false)
            {
                sandwiches[i].SetActive(true);
                sandwiches[i].GetComponent<sandwich_platting>().sandwich_bunPlated = true;
                plates[i].GetComponent<platting_food>().plate_occupied = true;
                GameManager.Instance.sandwichBun_value = GameManager.Instance.sandwichBun_value + 1;
                GameManager.Instance.plate_value1 = GameManager.Instance.plate_value1 + 1;
                break;
            }
        }
    }
}
