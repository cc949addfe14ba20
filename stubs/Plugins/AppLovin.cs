// Stand-in for the AppLovin ads SDK, a plain stand-in with no ad network: a loaded ad is ready until it
// is shown, and the shows are counted for a test to read. Everything is cleared on Host.OnReset.
using UnityEngine;

public static class AppLovin
{
    public static bool interstitialLoaded, rewardedLoaded;
    public static int interstitialsShown, rewardedShown;

    static AppLovin() { Host.OnReset += Reset; }
    static void Reset()
    {
        interstitialLoaded = rewardedLoaded = false;
        interstitialsShown = rewardedShown = 0;
    }

    /// <summary>No ad network here: nothing to set up.</summary>
    public static void InitializeSdk() { }

    public static void PreloadInterstitial() { interstitialLoaded = true; }
    public static bool HasPreloadedInterstitial() { return interstitialLoaded; }
    /// <summary>Shows the loaded interstitial, if any; it must be loaded again for the next show.</summary>
    public static void ShowInterstitial()
    {
        if (!interstitialLoaded) return;
        interstitialLoaded = false;
        interstitialsShown++;
    }

    public static void LoadRewardedInterstitial() { rewardedLoaded = true; }
    public static bool IsIncentInterstitialReady() { return rewardedLoaded; }
    public static void ShowRewardedInterstitial()
    {
        if (!rewardedLoaded) return;
        rewardedLoaded = false;
        rewardedShown++;
    }
}
