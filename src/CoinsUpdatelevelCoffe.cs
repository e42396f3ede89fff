using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coffee level's TargetCoins, rewritten every frame.
/// </summary>
public class CoinsUpdatelevelCoffe : MonoBehaviour
{
	
	public Text LevelCoins;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs every frame, so the label follows any change to TargetCoins during play.
    /// </summary>
    void LateUpdate()
    {
        UpdateCoins();
    }
    public void UpdateCoins()
    {
        LevelCoins.text = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager_Coffee>().TargetCoins.ToString();
    }
}
