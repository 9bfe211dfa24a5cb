// Stand-in for the MoPub ad network's Unity plugin (MoPubManager's events) and the game's
// MopubCommunicator over it. Here there is no ad network: no ad loads, none is ever shown.
using System;
using UnityEngine;

public class MoPubManager
{
    public static event Action<string, string> OnRewardedVideoFailedEvent;
    public static event Action<string> OnRewardedVideoExpiredEvent;
    public static event Action<string, string> OnRewardedVideoFailedToPlayEvent;

    // Events can only be raised from their own class, so MopubCommunicator raises through this.
    internal static void RewardedVideoFailed(string adUnitId, string error)
    {
        OnRewardedVideoFailedEvent?.Invoke(adUnitId, error);
    }
}

public class MopubCommunicator : Singleton<MopubCommunicator>
{
    // The last reward and result asked for, kept so a test's own call may complete the ad.
    public Action videoReward;
    public Action<bool> interstitialResult;

    public bool hasVideo()
    {
        return false;
    }

    public void loadVideo()
    {
        Debug.Log("MopubCommunicator: no ad network, no video loaded");
    }

    // Never rewards by itself: the video fails as it would with no ad to show.
    public void showVideo(Action reward)
    {
        videoReward = reward;
        MoPubManager.RewardedVideoFailed("rewarded", "no ad network");
    }

    public bool hasInsterstital()
    {
        return false;
    }

    public void loadInterstitial()
    {
        Debug.Log("MopubCommunicator: no ad network, no interstitial loaded");
    }

    public void showInterstitial(Action<bool> result)
    {
        interstitialResult = result;
        result?.Invoke(false);
    }

    public void destroyBanner()
    {
        Debug.Log("MopubCommunicator: banner removed");
    }
}
