namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    #region Client interfaces

    // Idiomatic C# client interface that wraps the underlying platform specific library code.
    internal interface IAdListener
    {
        // Fired when the ad is received.
        void FireAdLoaded();

        // Fired when the ad fails to load. The parameter is the error message.
        void FireAdFailedToLoad(string message);

        // Fired when you tap the ad, just before showing an overlay.
        void FireAdOpened();

        // Fired before destroying banners.
        void FireAdClosing();

        // Fired when the user is about to return to the application.
        void FireAdClosed();

        // Fired when the user is about to leave application.
        void FireAdLeftApplication();
    }

    // Idiomatic C# client interface that wraps the underlying Banner library code.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// A banner is created once, then loaded, shown or hidden as often as needed, and destroyed
        /// last.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    // Idiomatic C# client interface that wraps the underlying Interstitial library code.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Load a request first; showing is valid only when IsLoaded is true.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }

    #endregion
}
