/*
 * Puts the coffee level's TargetCoins in LevelCoins and offers a rewarded ConsoliAds video that
 * adds that amount to SaveData.Instance.Coins once more. OnEnable loads an ad for SequenceID and
 * joins the static completion event, which OnDisable leaves, so the handler runs only while the
 * object is enabled. Start fills the label and wires the button. A completed video credits the
 * coins, shows the doubled figure and disables the button; after two seconds it re-enables the
 * button or reloads the ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CoinsUpdatelevel2 : MonoBehaviour
{
	public Button DoubleCoinsRewardedVideoButton;
	public Text LevelCoins;
	/// <summary>
	/// Set in Start; the first DoubleCoins call clears it, so the bonus is paid at most once per
	/// Start.
	/// </summary>
	bool done;
  public int SequenceID;
 

    void OnEnable()
	{
		ConsoliAds.Instance.LoadRewarded(SequenceID);
		ConsoliAds.onRewardedVideoAdCompletedEvent += RewardedVideoCompleted;
	}
	void OnDisable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= RewardedVideoCompleted;
	}
    // Start is called before the first frame update

    void Start()
    {
        done = true;
        UpdateCoins();
        // The listener is attached only when an ad is ready at Start.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(SequenceID))
        {
            DoubleCoinsRewardedVideoButton.interactable = true;
            DoubleCoinsRewardedVideoButton.onClick.AddListener(() =>
            {
                ShowRewardedVideo();
            });
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void LateUpdate()
    {        
    }


    public void UpdateCoins()
    {
        LevelCoins.text = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager_Coffee>().TargetCoins.ToString();
    }
    public void DoubleCoins()
    {
        if (done == true)
        {
            // With TargetCoins 40 at level 3 (Levels[2]), Coins grows by 40 and the label then
            // reads 80.
            SaveData.Instance.Coins += GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager_Coffee>().TargetCoins;
        }
        done = false;
    }
    public void ShowRewardedVideo()
    {
        ConsoliAds.Instance.ShowRewardedVideo(SequenceID);
    }

    void RewardedVideoCompleted()
    {
        DoubleCoins();
        // Shows twice the target, to match the doubled reward.
        int newVal =GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager_Coffee>().TargetCoins*2;
		LevelCoins.text = newVal.ToString();
		DoubleCoinsRewardedVideoButton.interactable = false;
		StartCoroutine(CheckRewardedVideo());
	}

    IEnumerator CheckRewardedVideo()
    {
        yield return new WaitForSeconds(2);
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(SequenceID))
        {
            DoubleCoinsRewardedVideoButton.interactable = true;
        }
        else
        {
            Debug.Log("Rewarded Video Not Available !");
            ConsoliAds.Instance.LoadRewarded(SequenceID);
        }
    }
}
