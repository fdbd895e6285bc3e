using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The game's ads: one banner at the bottom of the menu and one interstitial between the loading
/// screen and the game. The ad unit ids are settings (AD_BANNER_UNIT_ID, AD_INTERSTITIAL_UNIT_ID).
/// </summary>
public static class GoogleMobileAdsScript
{
    static IGoogleMobileAdsBannerClient banner;
    static IGoogleMobileAdsInterstitialClient interstitial;

    static string Setting(string name, string placeholder)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? placeholder : value;
    }

    public static void CreateBanner()
    {
        if (banner != null) banner.DestroyBannerView();
        banner = new AdClient();
        banner.CreateBannerView(Setting("AD_BANNER_UNIT_ID", "banner-unit-id"), AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest());
    }

    public static void ShowBanner()
    {
        if (banner != null) banner.ShowBannerView();
    }

    public static void HideBanner()
    {
        if (banner != null) banner.HideBannerView();
    }

    public static void RequestInterstitial()
    {
        if (interstitial != null) interstitial.DestroyInterstitial();
        interstitial = new AdClient();
        interstitial.CreateInterstitialAd(Setting("AD_INTERSTITIAL_UNIT_ID", "interstitial-unit-id"));
        interstitial.LoadAd(new AdRequest());
    }

    /// <summary>Shows the interstitial only once it has loaded.</summary>
    public static void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded()) interstitial.ShowInterstitial();
    }
}
