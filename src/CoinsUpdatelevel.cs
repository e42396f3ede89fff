/*
 * Shows the current level's TargetCoins and credits that amount once more when a ConsoliAds
 * rewarded video completes. OnEnable preloads the ad and subscribes to the static completion
 * event, OnDisable unsubscribes, and Start wires the button. On completion the label shows double
 * the target, and the button stays disabled until CheckRewardedVideo, two seconds later, finds
 * another ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoinsUpdatelevel : MonoBehaviour
{
	public Button DoubleCoinsRewardedVideoButton;
	public Text LevelCoins;
	/// <summary>
	/// True from Start until the first DoubleCoins call, so the bonus is credited at most once per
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
        // The listener is added only if an ad is ready now; CheckRewardedVideo later toggles
        // interactable but adds no listener.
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
        LevelCoins.text = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager>().TargetCoins.ToString();
    }
    public void DoubleCoins()
    {
        if (done == true)
        {
            SaveData.Instance.Coins += GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager>().TargetCoins;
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
        // The level index is CurrentLevel - 1. With TargetCoins 50, Coins gains 50 and the label
        // shows 100.
        int newVal = GameObject.Find("GSF_GameController").GetComponent<GSF_GameController>().Levels[GameManager.Instance.CurrentLevel - 1].LevelObject.GetComponent<LevelManager>().TargetCoins*2;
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
