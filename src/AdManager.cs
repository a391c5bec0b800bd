using UnityEngine;


/// <summary>
/// Ad manager.
/// Manages AdMob and facebook ads according to availableness
/// </summary>
public class AdManager : MonoBehaviour
{
	/// <summary>
	/// These tags are passed to ShowInterstitialAd, but they do not change which network is chosen.
	/// </summary>
	internal const string onLounchTag = "onLaunch";
	internal const string onPlayTag = "onPlay";
	internal const string onPauseTag = "onPause";
	internal const string onExitTag = "onExit";
	internal const string onFallBackTag = "None";
	internal const string onLevelCompleteTag = "onLevelCompleted";
	internal const string onLevelFailedTag = "onLevelFailed";

	FaceBookAds fbAds;
	AdmobAds admobAds;

	// Use this for initialization
	void Start ()
	{
		// Both ad components must be on this same GameObject, or the fields stay null.
		fbAds = gameObject.GetComponent<FaceBookAds>();
		admobAds = gameObject.GetComponent<AdmobAds>();
	}

	/// <summary>
	/// Shows the interstitial ad.
	/// </summary>
	/// <param name="tag">Tag.</param>
	void ShowInterstitialAd(string tag)
	{
		// A loaded Facebook ad always wins. Otherwise AdMob is asked to show, even if it has
		// nothing ready.
		if(fbAds.isLoaded)
		{
			fbAds.ShowInterstitialAd();
		}
		else
		{
			admobAds.ShowInterstitialAd();
		}
	}

	/// <summary>
	/// Called on play ad request.
	/// </summary>
	public void OnPlayInterstitial()
	{
		ShowInterstitialAd(onPlayTag);
	}

	/// <summary>
	/// Called on exit ad request.
	/// </summary>
	public void OnExitInterstitial()
	{
		ShowInterstitialAd(onExitTag);
	}

	/// <summary>
	/// Called on pause ad request.
	/// </summary>
	public void OnPauseInterstitial()
	{
		ShowInterstitialAd(onPauseTag);
	}

	/// <summary>
	/// Called on level complete ad request.
	/// </summary>
	public void OnLevelCompleteInterstitial()
	{
		ShowInterstitialAd(onLevelCompleteTag);
	}

	/// <summary>
	/// Called on level failed ad request.
	/// </summary>
	public void OnLevelFailedInterstitial()
	{
		ShowInterstitialAd(onLevelFailedTag);
	}
}
