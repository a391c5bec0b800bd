/*
 * Checks the ad, analytics, game-service and download-panel components through console text and
 * state after direct calls and simulated frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : SceneTest {
	[Fact]
	public void FacebookShownWhenLoaded_ElseAdMob_FacebookLoadsAgain5sAfterShow() {
		GameObject objAds = new GameObject("Ads");
		FaceBookAds objFacebook = objAds.AddComponent<FaceBookAds>();
		objAds.AddComponent<AdmobAds>();
		AdManager objManager = objAds.AddComponent<AdManager>();
		EnginePlayer.RunFrame(0.02f);
		// After one frame Facebook is loaded and serves this interstitial. The next one falls to
		// AdMob because Facebook is no longer loaded, and the 5 s frame loads it again.
		objManager.OnLevelCompleteInterstitial();
		Assert.Contains("Facebook interstitial shown", ConsoleText);
		Assert.DoesNotContain("AdMob", ConsoleText);
		objManager.OnPlayInterstitial();
		Assert.Contains("AdMob interstitial shown", ConsoleText);
		Assert.False(objFacebook.isLoaded);
		EnginePlayer.RunFrame(5f);
		Assert.True(objFacebook.isLoaded);
	}

	[Fact]
	public void LevelEventsCarryTheMinuteBucketAndFlag() {
		Analytics_ToUse objAnalytics = Add<Analytics_ToUse>("Analytics");
		// The minute argument n becomes the bucket "n-(n+1) Min": 4 gives 4-5, 1 gives 1-2 and 0
		// gives 0-1.
		objAnalytics.LevelFailed(3, 4, true);
		objAnalytics.LevelCompleted(3, 1, false);
		objAnalytics.LevelLeft(3, 0);
		Assert.Contains("Analytics Egmnt_3: Level Failed=4-5 Min, Replay=True", ConsoleText);
		Assert.Contains("Analytics 04_Egmnt_3: Level Completed=1-2 Min, Next=False", ConsoleText);
		Assert.Contains("Analytics 04_Egmnt_3: Level Left=0-1 Min", ConsoleText);
	}

	[Fact]
	public void QuitAfter150sSendsTwoToThreeMinutesAndLastUnlockedLevel() {
		Analytics_ToUse objAnalytics = Add<Analytics_ToUse>("Analytics");
		objAnalytics.lastLevelUnlocked = 7;
		// 150 one-second frames make 2.5 minutes, which lands in the 2-3 bucket sent on quit along
		// with the device identifier and last unlocked level.
		for (int i = 0; i < 150; i++) EnginePlayer.RunFrame(1f);
		Application.Quit();
		Assert.Contains("Analytics Rtn_" + SystemInfo.deviceUniqueIdentifier + ": Time=2-3 Min, Last Unlocked Level=7", ConsoleText);
	}

	[Fact]
	public void SignedInAchievementsAndScoreAreShown_SignOut() {
		GameServices objServices = Add<GameServices>("GameServices");
		// The frame lets sign-in run; after it, achievements are reported at 100% and the score at
		// 500.
		EnginePlayer.RunFrame(0.02f);
		Assert.Contains("Player log in:True", ConsoleText);
		objServices.UnlockAchievement8();
		objServices.UnlockAchievement("CUSTOM_ID");
		objServices.ReportScore(500, "BOARD_ID");
		objServices.ShowAchievement();
		objServices.ShowLeaderboard();
		Assert.Contains("ACHIEVEMENT_ID_8 100%", ConsoleText);
		Assert.Contains("CUSTOM_ID 100%", ConsoleText);
		Assert.Contains("BOARD_ID 500", ConsoleText);
		objServices.SignOut();
		Assert.False(Social.localUser.authenticated);
	}

	[Fact]
	public void ShowDownloadEventShowsThePanel_ItsButtonOpensTheStoreLink() {
		Add<GUIActions>("GUI");
		Button objButton = Add<Button>("DownloadPanel");
		EnginePlayer.SetSerializedField(objButton.gameObject.AddComponent<DownloadGameMgr>(), "mstrGameLink", "market://details?id=other.game");
		// Hidden first, so the event is what shows the panel; the click then opens the configured
		// link.
		objButton.gameObject.SetActive(false);
		GUIActions.mobjActionShowDownloadGame();
		Assert.True(objButton.gameObject.activeSelf);
		objButton.onClick.Invoke();
		Assert.Contains("OpenURL market://details?id=other.game", ConsoleText);
	}
}
