// Stand-in for the ConsoliAds ad SDK, which is not rebuilt here: no ad network is reached. A
// rewarded video that was loaded is shown at once and completes, raising
// onRewardedVideoAdCompletedEvent; hiding the banner is recorded.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
    static ConsoliAds instance;
    readonly HashSet<int> loaded = new HashSet<int>();

    public static ConsoliAds Instance => instance ??= new ConsoliAds();

    public static event Action onRewardedVideoAdCompletedEvent;

    public bool hideAds;
    public bool bannerHidden;

    public void LoadRewarded(int sequence) => loaded.Add(sequence);

    public bool IsRewardedVideoAvailable(int sequence) => loaded.Contains(sequence);

    public void ShowRewardedVideo(int sequence)
    {
        if (loaded.Remove(sequence)) onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void HideBanner() => bannerHidden = true;

    internal static void Reset()
    {
        instance = null;
        onRewardedVideoAdCompletedEvent = null;
    }
}
