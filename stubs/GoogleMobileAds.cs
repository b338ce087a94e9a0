// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): it contacts nothing, loads at once,
// and prints one line whenever what a user would see changes.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        bool loaded, shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) => loaded = true;

        public void Show()
        {
            if (!loaded || shown) return;
            shown = true;
            Console.WriteLine("[ad] banner shown");
        }

        public void Hide()
        {
            if (!shown) return;
            shown = false;
            Console.WriteLine("[ad] banner hidden");
        }
    }

    // An interstitial shows once; after that it is used up.
    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("[ad] full-screen ad shown");
        }
    }
}
