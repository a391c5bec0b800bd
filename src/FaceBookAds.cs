/*
 * Loads an Audience Network interstitial on Start, and its load callback sets isLoaded. On failure
 * it retries after 30 seconds. ShowInterstitialAd shows the ad only when one is loaded, and in
 * every case schedules another request after 5 seconds.
 */
using UnityEngine;
using AudienceNetwork;

public class FaceBookAds : MonoBehaviour
{

    private InterstitialAd interstitialAd;


    public bool isLoaded;

    void Start()
    {
        AudienceNetwork.AdSettings.AddTestDevice("YOUR_TEST_DEVICE_HASH");
        RequestInterstitial();
    }

    private void RequestInterstitial()
    {
        // The guard keeps a loaded, unshown ad from being replaced by a new request.
        if (!isLoaded)
        {
            LoadFBInterstitial(new InterstitialAd("YOUR_INTERSTITIAL_PLACEMENT_ID"));
        }
    }

    private void LoadFBInterstitial(InterstitialAd interstitialAd)
    {
        this.interstitialAd = interstitialAd;
        this.interstitialAd.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        this.interstitialAd.InterstitialAdDidLoad = (delegate ()
        {
            isLoaded = true;
        });
        interstitialAd.InterstitialAdDidFailWithError = delegate (string error)
        {
            Debug.Log("Interstitial ad failed to load with error: " + error);
            // Invoke looks the method up by its name string, so renaming RequestInterstitial
            // silently stops the retry.
            Invoke("RequestInterstitial", 30.0f);
        };

        this.interstitialAd.LoadAd();
    }
    public void ShowInterstitialAd()
    {
        if (isLoaded)
        {
            interstitialAd.Show();
            // Clearing the flag lets the scheduled request load a fresh ad.
            isLoaded = false;
        }
        Invoke("RequestInterstitial", 5f);
    }

}
