/*
 * Checks what starting and finishing a level does, using SceneTest's PlayLevel and CompleteLevel
 * helpers. Tests subscribe to the static delegates on GUIActions and ActionContainer before a
 * level plays. They then read either the order of raised events or the progress strings
 * Preferences returns for the salt. Calling ActionContainer.mobjMissionDone directly is how a
 * mission is finished.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest {
	[Fact]
	public void LevelStart_HidesUiStopsMusicRaisesEvents_TutorialOnlyOnFirstPlay() {
		// Each handler appends its own word, so a single Equal checks both which events fired and
		// in what order.
		string strRaised = "";
		GUIActions.mobjActionAllHide += () => strRaised += "hide ";
		GUIActions.mobjStopMenuAudio += () => strRaised += "music-off ";
		ActionContainer.mobjMissionStart += () => strRaised += "start ";
		GUIActions.mobjActionsSetSound += () => strRaised += "sound ";
		GUIActions.mobjActionsContolShow += () => strRaised += "tutorial ";
		GUIActions.mobjActionsHideMobileIp += () => strRaised += "no-mobile-input ";
		GUIActions.mobjActionsShowMobileIp += () => strRaised += "mobile-input ";
		PlayLevel("Level_4");
		Assert.Equal("hide tutorial no-mobile-input music-off start sound ", strRaised);
		Assert.False(mobjPrefs.TutorialShown);

		// Cleared so the second play is judged alone: this time there is no tutorial, and mobile
		// input is shown instead of hidden.
		strRaised = "";
		PlayLevel("Level_4");
		Assert.Equal("hide mobile-input music-off start sound ", strRaised);
	}

	[Fact]
	public void MissionDoneAtLevel4_UnlocksLevel5AndCarSlot2() {
		CompleteLevel("Level_4");
		Assert.Equal('1', mobjPrefs.GetLevelUnlockStatus(mstrSalt)[5]);
		Assert.Equal('1', mobjPrefs.GetUserUnlockedCar(mstrSalt)[2]);
	}

	[Fact]
	public void CarUnlocks_NextCarAtLevel8_NoneOnReplayOrAtLevel5() {
		int iCarMessages = 0;
		GUIActions.mobjActionsUnlockCarMsg += () => iCarMessages++;
		CompleteLevel("Level_4");
		// The replay adds no message, so after two completions the count is 1 and only index 2 of
		// the car string is newly set.
		CompleteLevel("Level_4");
		Assert.Equal(1, iCarMessages);
		Assert.Equal("1110000000000000000000000000000", mobjPrefs.GetUserUnlockedCar(mstrSalt));

		// Level 8 sets index 3 and raises the second message, and the achievement string then has
		// its first two places set.
		CompleteLevel("Level_8");
		Assert.Equal(2, iCarMessages);
		Assert.Equal("1111000000000000000000000000000", mobjPrefs.GetUserUnlockedCar(mstrSalt));
		Assert.Equal("1100000000000000000000000", mobjPrefs.AchievementRetrieved);

		CompleteLevel("Level_5");
		Assert.Equal(2, iCarMessages);
		Assert.Equal("1111000000000000000000000000000", mobjPrefs.GetUserUnlockedCar(mstrSalt));
	}

	[Fact]
	public void Level12_UnlocksOneCarAndItsReplayNoMore() {
		mobjPrefs.SetCarUnlockStatus("1111000000000000000000000000000", mstrSalt);
		CompleteLevel("Level_12");
		CompleteLevel("Level_12");
		Assert.Equal("1111100000000000000000000000000", mobjPrefs.GetUserUnlockedCar(mstrSalt));
	}

	[Fact]
	public void StarTotals10_27_50_SetAchievements4_5_7_And100SetsNone() {
		// Digit sums give the totals: 3+3+3+1 = 10, 9×3 = 27, 16×3+2 = 50 and 33×3+1 = 100; the -1
		// means IndexOf found no '1'.
		string[] arrStars = { "3331", new string('3', 9), new string('3', 16) + "2", new string('3', 33) + "1" };
		int[] arrAchievement = { 4, 5, 7, -1 };
		for (int i = 0; i < arrStars.Length; i++) {
			mobjPrefs.SetStarsEarned(arrStars[i], mstrSalt);
			// Reset on each pass so IndexOf sees only what this completion set.
			mobjPrefs.AchievementRetrieved = new string('0', 25);
			CompleteLevel("Level_5");
			Assert.Equal(arrAchievement[i], mobjPrefs.AchievementRetrieved.IndexOf('1'));
		}
	}

	[Fact]
	public void FirstMissionDonePausesTheGame_SecondChangesNothing_StartResets() {
		Add<ActionContainer>("Actions");
		MissionDoneCelebration_Parking objCelebration = Add<MissionDoneCelebration_Parking>("Celebration");
		EnginePlayer.RunFrame(0.02f);
		// The first raise sets time scale and volume to 0 and forbids resume, and the second raise
		// leaves both at 0.
		ActionContainer.mobjMissionDone();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(objCelebration.AllowResume);
		ActionContainer.mobjMissionDone();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);

		Application.LoadLevel("Level_5");
		Add<MissionDoneCelebration_Parking>("Celebration");
		EnginePlayer.RunFrame(0.02f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void EveryStaticEventCanBeRaisedWhileItsObjectLives() {
		Add<GUIActions>("GUI");
		Add<ActionContainer>("Actions");
		foreach (Type objType in new[] { typeof(GUIActions), typeof(ActionContainer) }) {
			foreach (FieldInfo objField in objType.GetFields(BindingFlags.Static | BindingFlags.NonPublic)) {
				Delegate objEvent = (Delegate)objField.GetValue(null);
				Assert.True(objEvent != null, objField.Name);
				// Handlers of type GUIActions.mDelMsg take one string and the rest take none; a
				// wrong argument count would make DynamicInvoke throw and fail the test.
				objEvent.DynamicInvoke(objEvent is GUIActions.mDelMsg ? new object[] { "message" } : new object[0]);
			}
		}
	}
}
