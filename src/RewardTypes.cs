/// <summary>
/// What a Reward_Info pays out.
/// </summary>
public enum RewardTypes
{
    coins,
    gems
}
