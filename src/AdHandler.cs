/*
 * Loads a bottom smart banner and an interstitial ad through Google Mobile Ads when the component
 * starts. It exposes calls to show or hide the banner and to show the interstitial. Every
 * ShowFullAds call ends by requesting a new interstitial, whether or not one was shown.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdHandler : MonoBehaviour
{
    private BannerView banner;
    private InterstitialAd fullAdmob;
    void Start()
    {
        RequestBanner();
        RequestFull();
    }

    private void RequestBanner()
    {
        string id = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
        this.banner = new BannerView(id, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        this.banner.LoadAd(request);
    }
    public void ShowBanner()
    {
        // Relies on Start having created the banner; before that, banner is null.
        this.banner.Show();
    }
    public void HideBanner()
    {
        this.banner.Hide();
    }
    public void RequestFull()
    {
        string id = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
        this.fullAdmob = new InterstitialAd(id);
        AdRequest request = new AdRequest.Builder().Build();
        this.fullAdmob.LoadAd(request);
    }
    public void ShowFullAds()
    {

        if (this.fullAdmob.IsLoaded())
        {
            this.fullAdmob.Show();
            // Requested right after showing, so a fresh ad starts loading for the next call.
            this.RequestFull();
        }
        else
        {
            // Not loaded yet: the object is released and a new request replaces it, and nothing is
            // shown this time.
            this.fullAdmob.Destroy();
            this.RequestFull();
        }

    }
}
