using UnityEngine;
using UnityEngine.UI;

public class TutorialInstruction : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before ChangeText runs on level 1.
    /// </summary>
    public Text Data;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeText(string t)
    {
        // Text changes only on level 1; calls on any other level leave the label as it is.
        if (GameManager.Instance.CurrentLevel == 1)
        {
            Data.text = t;
        }
    }
}
