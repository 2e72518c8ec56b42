// Plain stand-ins for the ad and analytics services (Unity Ads, Vungle, EasyMobile, Analytics):
// no ad is shown; each prints one line on standard output for what it is asked.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static bool isSupported => true;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Console.WriteLine("[Unity Ads] initialise " + gameId);
        }

        /// <summary>
        /// The placement is ignored: once Initialize has been called every placement reports ready,
        /// unlike Unity Ads, which reports whether that placement has an ad loaded.
        /// </summary>
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId) => Console.WriteLine("[Unity Ads] show " + placementId);
    }
}

namespace EasyMobile
{
    public enum InterstitialAdNetwork { AudienceNetwork }
    public enum BannerAdNetwork { AudienceNetwork }
    public enum BannerAdPosition { Top }

    public class AdPlacement
    {
        public static readonly AdPlacement Default = new AdPlacement();
    }

    public class BannerAdSize
    {
        public static readonly BannerAdSize SmartBanner = new BannerAdSize();
    }

    public static class Advertising
    {
        public static void LoadInterstitialAd(InterstitialAdNetwork network, AdPlacement placement) => Console.WriteLine("[EasyMobile] load interstitial " + network);
        public static void ShowInterstitialAd(InterstitialAdNetwork network, AdPlacement placement) => Console.WriteLine("[EasyMobile] show interstitial " + network);
        public static void ShowBannerAd(BannerAdNetwork network, BannerAdPosition position, BannerAdSize size) => Console.WriteLine("[EasyMobile] show banner " + network + " " + position);
        public static void HideBannerAd(BannerAdNetwork network, AdPlacement placement) => Console.WriteLine("[EasyMobile] hide banner " + network);
    }
}

public static class Vungle
{
    public static void init(string appId) => Console.WriteLine("[Vungle] init " + appId);
    public static void playAd(string placementId) => Console.WriteLine("[Vungle] play ad " + placementId);
}

public static class Analytics
{
    public static void init() => Console.WriteLine("[Analytics] init");
}
