/*
 * Displays the current pizza level's TargetCoins and pays that amount into SaveData.Instance.Coins
 * again after a ConsoliAds rewarded video finishes. OnEnable preloads the ad for SequenceID and
 * subscribes the static completion handler, and OnDisable removes it; Start fills the label and
 * hooks the button. After a completed video the button is disabled, and CheckRewardedVideo
 * re-enables it two seconds later if another ad is ready, or else requests a new load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CoinsUpdatelevel1 : MonoBehaviour
{
	public Button DoubleCoinsRewardedVideoButton;
	public Text LevelCoins;
	/// <summary>
	/// Reset to true only in Start; DoubleCoins clears it, so repeated completions credit the bonus
	/// once.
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
        // If no ad is ready here, the button never gets this listener; the later check only
        // toggles interactable.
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
        // Level 1 maps to Levels[0], and the object there must hold a LevelManagerPizza.
        LevelCoins.text = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManagerPizza>().TargetCoins.ToString();
    }
    public void DoubleCoins()
    {
        if (done == true)
        {
            SaveData.Instance.Coins += GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManagerPizza>().TargetCoins;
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
        int newVal = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManagerPizza>().TargetCoins*2;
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
