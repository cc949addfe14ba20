/*
 * Public wrappers that log a label and forward to AppLovin to load, preload or show interstitial
 * and rewarded interstitial ads.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class adsshow : MonoBehaviour {



    public void show_i_Ads()
    {
	Debug.Log ("show_i_Ads");
		AppLovin.ShowInterstitial ();
	}

    public void LoadAds()
    {
	Debug.Log ("LoadAds");
		AppLovin.LoadRewardedInterstitial ();
		AppLovin.PreloadInterstitial ();
	}

	public void show_V_Ads()
	{
	Debug.Log ("RewardedAds");
	
	
	AppLovin.ShowRewardedInterstitial ();
    }
}
