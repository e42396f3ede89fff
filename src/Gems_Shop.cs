/*
 * Grants 5 gems in Start when the current level is 9, 17, 25 or 33. Each component start on such a
 * level adds them again. LateUpdate copies the gem total into the label every frame, so changes
 * made elsewhere during the frame appear.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gems_Shop : MonoBehaviour
{
    [Header("Data")]
   public Text Gems;
    // Start is called before the first frame update
    void Start()
    {
       
        if (GameManager.Instance.CurrentLevel == 9)
        {
            SaveData.Instance.Gems += 5;
        }
        if (GameManager.Instance.CurrentLevel == 17)
        {
            SaveData.Instance.Gems += 5;
        }
        if (GameManager.Instance.CurrentLevel == 25)
        {
            SaveData.Instance.Gems += 5;
        }
        if (GameManager.Instance.CurrentLevel == 33)
        {
            SaveData.Instance.Gems += 5;
        }
    }

    private void LateUpdate()
    {
        UpdateCoins();
    }

    public void UpdateCoins()
    {
        Gems.text = SaveData.Instance.Gems.ToString();
    }

}
