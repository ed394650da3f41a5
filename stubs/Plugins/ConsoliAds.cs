// Stand-in for the ConsoliAds SDK and its utility wrapper: writes the ad it would show. A rewarded video,
// when one is available, completes at once and raises the completed event. After removeAds no ad is shown.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public static event Action onRewardedVideoAdCompletedEvent;
    public bool rewardedVideoAvailable = true;

    public bool IsRewardedVideoAvailable(int sceneIndex)
    {
        return rewardedVideoAvailable;
    }

    internal void ShowRewardedVideo()
    {
        if (!rewardedVideoAvailable) return;
        Debug.Log("[ads] rewarded video, completed");
        onRewardedVideoAdCompletedEvent?.Invoke();
    }
}

public static class ConsoliGSSUtills
{
    static void Show(string what)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 0)
        {
            Debug.Log("[ads] " + what);
        }
    }

    public static void showAd(int sceneIndex) => Show("interstitial " + sceneIndex);
    public static void showBanner() => Show("banner");
    public static void showPanelView(int sceneIndex) => Show("panel view " + sceneIndex);
    public static void hidePanelView() => Debug.Log("[ads] panel view hidden");
    public static void showExitAd() => Show("exit ad");
    public static void showRewardedVideo() => ConsoliAds.Instance.ShowRewardedVideo();
    public static void logScreen(string screen) => Debug.Log("[analytics] " + screen);

    public static void removeAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
    }
}
