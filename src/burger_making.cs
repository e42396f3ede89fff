/*
 * Places burger buns on free plates. UnlockedPlates counts the unlocked save entries 3 to 5 and
 * hides their lock sprites, and burger_Appearance fills the first free plate among that many.
 */
using UnityEngine;
using UnityEngine.UI;

public class burger_making : MonoBehaviour {

    public GameObject[] burgers;
    public static burger_making instance;
    public GameObject[] plates;
    int PlateValue;

    public GameObject[] platesSprite;

    // Use this for initialization
    void Start () {
        if(instance == null)
        {
            //Here we save our singleton instance
            instance = this;
        }
        PlateValue = UnlockedPlates();
    }

    public int UnlockedPlates()
    {
        int count = 0;
        // Save entries 3 to 5 map to platesSprite 0 to 2. Only the count sets how many plates
        // burger_Appearance scans, so unlocking entry 5 alone opens plate 0.
        for (int i = 3; i < 6; i++)
        {
            if (SaveData.Instance.plates[i].Unlocked)
            {
                platesSprite[i - 3].SetActive(false);
                count++;
            }
        }
        return count;
    }
    // Update is called once per frame
    void Update () {
        
    }

    public void burger_Appearance ()
    {
        for (int i = 0; i < PlateValue; i++)
        {
            if (!plates [i].GetComponent<platting_food>().plate_occupied)
            {
                burgers [i].SetActive (true);
                burgers [i].GetComponent<burger_platting>().burger_bunPlated = true;
                plates [i].GetComponent<platting_food>().plate_occupied = true;
                // These shared counters are lowered again by burger_platting.reset.
                GameManager.Instance.burgerBun_value = GameManager.Instance.burgerBun_value + 1;
                GameManager.Instance.plate_value2 = GameManager.Instance.plate_value2 + 1;
                break;
            }
        }

    }
}
