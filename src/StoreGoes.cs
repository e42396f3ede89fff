using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the store by flagging it in PlayerPrefs for the level-selection scene.
/// </summary>
public class StoreGoes : MonoBehaviour
{
    public static StoreGoes instance { get; set; }
    // Use this for initialization
    void Start()
    {
        if (instance == null)
            instance = this;

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Store()
    {
        // Saved at once so the flag is there when LevelSelection loads.
        PlayerPrefs.SetInt("StoreWindow", 01);
        PlayerPrefs.Save();
        SceneManager.LoadScene("LevelSelection");
    }
}
