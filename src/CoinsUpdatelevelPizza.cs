using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the pizza level's TargetCoins, rewritten every frame.
/// </summary>
public class CoinsUpdatelevelPizza : MonoBehaviour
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
    /// Rewrites the label every frame after Update; the GameObject.Find lookup repeats each time.
    /// </summary>
    void LateUpdate()
    {
        UpdateCoins();
    }
    public void UpdateCoins()
    {
        LevelCoins.text = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManagerPizza>().TargetCoins.ToString();
    }
}
