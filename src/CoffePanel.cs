using UnityEngine;
/// <summary>
/// Turns this button into the coffee button once the saved kitchen value is exactly 3.
/// </summary>
public class CoffePanel : MonoBehaviour
{
    public Sprite coffe;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the button changes as soon as the saved kitchen value becomes 3
        // without reloading the scene. Other values leave it unchanged.
        if(SaveData.Instance.kitchen == 3)
        { 
             gameObject.GetComponent<UnityEngine.UI.Image>().sprite= coffe;
             gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true ;
        }
    }
}
