using UnityEngine;
using UnityEngine.UI;

public class pizzaPanel : MonoBehaviour
{
    public Sprite Pizza;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so the sprite and button are reapplied while kitchen is 2; other
        // values leave them untouched.
        if (SaveData.Instance.kitchen == 2)
        {
            gameObject.GetComponent<Image>().sprite = Pizza;
            gameObject.GetComponent<Button>().enabled = true;
        }
    }
}
