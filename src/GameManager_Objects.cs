/*
 * Plain serializable containers that the Unity inspector fills in: spawn points paired with a
 * player index or an item prefab, a player object with its control canvas, reward timing with
 * reward entries, objective text with an optional finish object, audio assets, game-over text and
 * level objects. None of them holds logic, so any rule about their values lives in the code that
 * reads them.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerSpawn
{
    public int PlayerIndex;
    public Transform SpawnPoint;
}
[System.Serializable]
public class ItemSpawner
{
    public GameObject Item;
    public Transform SpawnPoint;
}
[System.Serializable]
public class Player_Attributes
{
    public GameObject PlayerObject;
    public CanvasGroup PlayerControls;
}

[System.Serializable]
public class Reward_Data
{
    /// <summary>
    /// MinTime and MaxTime are each limited to 1–100 by the inspector slider only; they are set
    /// independently, so code reading them cannot assume MinTime is below MaxTime.
    /// </summary>
    [Header("Time Range")]
    [Range(1,100)]
    public int MinTime;
    [Range(1,100)]
    public int MaxTime;

    [Header("Reward Type")]
    public Reward_Info[] RewardInfo;
}
[System.Serializable]
public class Reward_Info
{
    public RewardTypes RewardType;
    public int RewardAmount;
}
[System.Serializable]
public class Objectives_Info
{
    [Tooltip("FinishPoint field is optional. This object will be deactivated upon objective completion.")]
    public GameObject FinishPoint;
    [Multiline]
    public string Instruction;
}

[System.Serializable]
public class SFX_Objects
{
    public GameObject[] BGMusicLoops;
    public AudioClip LevelCompleteSFX;
    public AudioClip LevelFailedSFX;
    public GameObject CountDown;
}
[System.Serializable]
public class GameOver
{
    public Sprite Icon;
    [Multiline]
    public string Reason;
}
[System.Serializable]
public class Level_Data
{
    public GameObject LevelObject;
}
