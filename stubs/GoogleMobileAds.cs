// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): banners and interstitials that log
// what they are asked. A loaded interstitial is ready at once and shows once.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("AdMob: banner loaded " + adUnitId);
        }

        public void Show()
        {
            Debug.Log("AdMob: banner shown");
        }

        public void Hide()
        {
            Debug.Log("AdMob: banner hidden");
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            // The ad counts as loaded at once and no load event is raised. The real plug-in loads
            // over the network and reports it later.
            loaded = true;
            Debug.Log("AdMob: interstitial loaded " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob: interstitial shown");
        }

        public void Destroy()
        {
            Debug.Log("AdMob: interstitial destroyed");
        }
    }
}
