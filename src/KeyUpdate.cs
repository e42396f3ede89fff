using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Shows the saved key count out of 3, refreshed every frame.
/// </summary>
public class KeyUpdate : MonoBehaviour
{
    public Text KeyData;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdateGems();
    }
    public void UpdateGems()
    {
        // The "/ 3" is fixed text; the shown count is not limited to 3.
        KeyData.text = "Key : " + SaveData.Instance.key.ToString() +" / 3";
    }
}
