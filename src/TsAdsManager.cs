/*
 * Sets up the ad networks once and gives other scenes static calls for ads, banners and the store
 * page. Start copies the Inspector IDs into static fields, but only on the first run, guarded by
 * FirstTimeFlag. It then initializes Unity Ads and Vungle, preloads an Audience Network
 * interstitial through EasyMobile, shows a top banner and starts analytics. The static show
 * methods read those static fields, so they depend on Start having run on some instance first.
 */
using UnityEngine;

using UnityEngine.Advertisements;

using EasyMobile;

public class TsAdsManager : MonoBehaviour
{

    [Header("Google Ad Id's")]

    public string PSUnityID = string.Empty;
    //Vungle Add
    public string PSVungleAd = string.Empty;
    public string PSPlacementID = string.Empty;

    public string GooglePackage = string.Empty;

    static string IOSUnityIDLoc;
    [Space(20f)]
    static string AndroidUnityIDLoc = null;


    // Vungle Add Android
    static string AndroidvungleIDLoc;

    //Vungle Add ios
    static string IOSvungleIDLoc;

    static string Androidvungleplacement;
    static string IOSvungleIDplacemnet;
    static string GooglePackageLoc;
    static string AppleUrl;



    [Header("Apple Ad Id's")]
    public string APUnityID = string.Empty;
    public string ApVungleAd = string.Empty;
    public string ApPlacementID = string.Empty;
    public string AppleUrlLoc = string.Empty;
    /// <summary>
    /// This flag is static, so it outlives scene loads; a TsAdsManager in a later scene finds it
    /// set and skips all initialization.
    /// </summary>
    public static bool FirstTimeFlag = false;



    void Start()
    {
        if (!FirstTimeFlag)
        {
            FirstTimeFlag = true;
            AndroidUnityIDLoc = PSUnityID;
            AndroidvungleIDLoc = PSVungleAd;
            Androidvungleplacement = PSPlacementID;
            GooglePackageLoc = GooglePackage;

            InitializeUnityAds();

            InitializevungleAds();

        Advertising.LoadInterstitialAd(InterstitialAdNetwork.AudienceNetwork, AdPlacement.Default);
        Advertising.ShowBannerAd(BannerAdNetwork.AudienceNetwork, BannerAdPosition.Top, BannerAdSize.SmartBanner);

            Analytics.init();
        }

    }

    public void InitializeUnityAds()
    {


        // On platforms where Unity Ads reports no support, initialization is skipped. It is given
        // the Android game ID copied in Start.
        if(Advertisement.isSupported)
            Advertisement.Initialize(AndroidUnityIDLoc);


    }

    public void InitializevungleAds()
    {
        Debug.Log("gameidf" + AndroidvungleIDLoc);
        Vungle.init(AndroidvungleIDLoc);

    }

    public static void showvungleAds()
    {
        Debug.Log("gameidP" + Androidvungleplacement);

        // Uses the placement ID copied in Start; until Start has run, the field has not been
        // assigned.
        Vungle.playAd(Androidvungleplacement);

    }




    public static void ShowUnityAd()
    {
        // Shows the "video" placement only once it is loaded, so a call made before then does
        // nothing.
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }

    }
    public static void showfb()
    {
            Advertising.ShowInterstitialAd(InterstitialAdNetwork.AudienceNetwork, AdPlacement.Default);
            // The next interstitial is requested right after this one is shown, so a later call
            // has one ready.
            Advertising.LoadInterstitialAd(InterstitialAdNetwork.AudienceNetwork, AdPlacement.Default);

    }
  
    public static void showBanner()
    {
        Advertising.ShowBannerAd(BannerAdNetwork.AudienceNetwork, BannerAdPosition.Top, BannerAdSize.SmartBanner);
    }
    public static void hideBanner()
    {
        Advertising.HideBannerAd(BannerAdNetwork.AudienceNetwork, AdPlacement.Default);

    }

    public static void RateUs()
    {
        // The store page opens only while GameManager.Instance.b_ExitDialogEnable is false. The
        // market URL is built from the package name saved in Start.
        if (!GameManager.Instance.b_ExitDialogEnable)
        {

            Application.OpenURL("market://details?id=" + GooglePackageLoc);

        }
    }

    public static void LoadMoreFun()
    {
    }





}
