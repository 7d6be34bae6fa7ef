namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Internal interface for initializing the Google Mobile Ads SDK.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Takes the app ID used to start the ads SDK.
        /// </summary>
        void Initialize(string appId);
    }
}
