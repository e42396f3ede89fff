/*
 * At Start, adjusts the kitchen menu to SaveData.Instance.kitchen. It hides some lock objects and,
 * at 4, gives the pizza and coffee buttons their sprites and enables them. The checks are exact
 * matches, so only one block runs, and values other than 2, 3 or 4 leave the scene as set up.
 */
using UnityEngine;
using UnityEngine.UI;
public class UnlockData : MonoBehaviour
{
    [Header("Buttons Data")]
    public GameObject K3;
    public GameObject K4;
    public GameObject p1,p2;

    public Sprite Pizza;
    public GameObject _Pizza;

    public Sprite coffe;
    public GameObject _Coffe;

  


    
    void Start()
    {
        Debug.Log("Kitchen " + SaveData.Instance.kitchen);
        if (SaveData.Instance.kitchen == 2)
        {
            K3.SetActive(false);
            p1.SetActive(false);
            p2.SetActive(true);
            
        }
        // At 3, K3 and p1 keep whatever state the scene gives them.
        if (SaveData.Instance.kitchen == 3)
        {
            K4.SetActive(false);
            p2.SetActive(false);
           
          
        }
        if (SaveData.Instance.kitchen == 4)
        {
            K3.SetActive(false);
            K4.SetActive(false);
            p1.SetActive(false);
            p2.SetActive(false);
            _Pizza.GetComponent<UnityEngine.UI.Image>().sprite = Pizza;
            _Pizza.GetComponent<UnityEngine.UI.Button>().enabled = true;
            _Coffe.GetComponent<UnityEngine.UI.Image>().sprite = coffe;
            _Coffe.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
