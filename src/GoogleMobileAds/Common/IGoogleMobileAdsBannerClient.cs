/*
 * Operations a banner client exposes: create a view for an ad unit, size and screen position,
 * load, show, hide, destroy.
 */
namespace GoogleMobileAds.Common
{
    using Api;

    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
