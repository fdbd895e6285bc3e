// Stand-in for the ad plug-in's platform client: it shows no ad, keeps the state each call leaves
// and prints every call. One instance serves one banner or one interstitial.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        string kind = "ad";
        string unit;
        bool loaded;

        void Log(string call)
        {
            Console.WriteLine("[ad stand-in] " + kind + " " + unit + ": " + call);
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner";
            unit = adUnitId;
            Log("CreateBannerView " + adSize.Width + "x" + adSize.Height + " " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            kind = "interstitial";
            unit = adUnitId;
            Log("CreateInterstitialAd");
        }

        public void LoadAd(AdRequest request)
        {
            // Here an ad loads at once and never fails; with the real SDK, loading is asynchronous
            // and IsLoaded stays false until it succeeds.
            loaded = true;
            Log("LoadAd");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Log("ShowBannerView");
        }

        public void HideBannerView()
        {
            Log("HideBannerView");
        }

        public void ShowInterstitial()
        {
            Log("ShowInterstitial");
        }

        public void DestroyBannerView()
        {
            loaded = false;
            Log("DestroyBannerView");
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Log("DestroyInterstitial");
        }
    }
}
