using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobAds : MonoBehaviour
{
    /// <summary>
    /// Holds the latest ad; each request replaces it.
    /// </summary>
    private InterstitialAd interstitial;

    void Start()
    {
        RequestInterstitial();
    }

    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_ID");
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // An interstitial can be shown only once, so the next one is requested.
            RequestInterstitial();
        }
    }
}
