// Plain stand-in for the ad network component: there is no network, so no ad is ever loaded and a
// request to show one is only logged.
using UnityEngine;

public class StationEngineAds : MonoBehaviour
{
    public bool enableBanners = true;
    public bool enableInterstitials = true;
    public bool enableVideoRewards = true;

    void Awake()
    {
        StationInjector.the.SetObject<StationEngineAds>(this);
    }

    public bool IsEnableBanners()
    {
        return enableBanners;
    }

    public bool IsEnableInterstitials()
    {
        return enableInterstitials;
    }

    public bool IsEnableVideoRewards()
    {
        return enableVideoRewards;
    }

    public bool CheckInterstitial()
    {
        return false;
    }

    public bool CheckVideoReward()
    {
        return false;
    }

    public void ShowInterstitial(StationEngineFirebase.AnalyticsAdsPosition position)
    {
        Debug.Log("[Ads stand-in] interstitial requested at " + position + "; no ad is loaded");
    }

    public void ShowVideoReward(StationEngineFirebase.AnalyticsAdsPosition position)
    {
        Debug.Log("[Ads stand-in] video reward requested at " + position + "; no ad is loaded");
    }

    public void ShowBanner(StationEngineFirebase.AnalyticsAdsPosition position, AdsBannerPosition bannerPosition)
    {
        Debug.Log("[Ads stand-in] banner requested at " + position + ", " + bannerPosition + "; no ad is loaded");
    }

    void OnDestroy()
    {
        StationInjector.the.RemoveObject<StationEngineAds>();
    }
}
