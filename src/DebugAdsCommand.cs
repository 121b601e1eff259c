/*
 * Debug commands for the ad service. Init asks the injector for a StationEngineAds and passes
 * SetAds as the callback that stores it. Each CMD_ method then logs ad state or shows a banner,
 * interstitial or video reward through that stored reference, always with the ad position
 * Select_Character.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DebugAdsCommand", menuName = "Debug/Commands/DebugAdsCommand", order = 100)]
public class DebugAdsCommand : AbstractCommanderHolder
{
    /// <summary>
    /// Stays null until SetAds runs, so every command needs Init to have been called and the
    /// injector to have delivered the service first.
    /// </summary>
    StationEngineAds stationEngineAds;


    public override void Init()
    {
        StationInjector.the.TryOrDelegateInjection<StationEngineAds>(SetAds);
    }

    void SetAds(object ads)
    {
        // The callback passes the instance as object, so it is cast back here; any other type
        // throws InvalidCastException.
        stationEngineAds = (StationEngineAds)ads;
    }

    public void CMD_CheckAdsEnabled()
    {
        Debug.Log("Banners: " + stationEngineAds.IsEnableBanners() + "Interestials: " + stationEngineAds.IsEnableInterstitials() + "VideoRewards: " + stationEngineAds.IsEnableVideoRewards());
    }

    public void CMD_CheckInterestial()
    {
        Debug.Log("Interestial check: " + stationEngineAds.CheckInterstitial());
    }

    public void CMD_CheckVideoReward()
    {
        Debug.Log("Video reward check: " + stationEngineAds.CheckVideoReward());
    }

    public void CMD_ShowInterstitial()
    {
        Debug.Log("Running an interestial");
        stationEngineAds.ShowInterstitial(StationEngineFirebase.AnalyticsAdsPosition.Select_Character);
    }

    public void CMD_ShowVideoReward()
    {
        Debug.Log("Running a video reward");
        stationEngineAds.ShowVideoReward(StationEngineFirebase.AnalyticsAdsPosition.Select_Character);
    }

    public void CMD_ShowBannerTop()
    {
        Debug.Log("Showing a banner on the top");
        stationEngineAds.ShowBanner(StationEngineFirebase.AnalyticsAdsPosition.Select_Character, AdsBannerPosition.Top);
    }

    public void CMD_ShowBannerBottom()
    {
        Debug.Log("Showing a banner on the bottom");
        stationEngineAds.ShowBanner(StationEngineFirebase.AnalyticsAdsPosition.Select_Character, AdsBannerPosition.Bottom);
    }
}
