// Stand-in for the ad network: it shows no ads, it only logs what the game asked of it.
using UnityEngine;

public class AdsManager
{
    public static AdsManager instance = new AdsManager();
    private bool rewardVideoReady;

    public bool IsRewardVideoReady()
    {
        return rewardVideoReady;
    }

    public void LoadRewardVideo()
    {
        Debug.Log("Ads: reward video loaded");
        rewardVideoReady = true;
    }

    public void ShowRewardVideo()
    {
        Debug.Log("Ads: reward video shown");
        rewardVideoReady = false;
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ads: interstitial shown");
    }
}
