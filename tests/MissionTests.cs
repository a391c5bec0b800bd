using System;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest {
	[Fact]
	public void Job2_MissionDoneAtLevel4_UnlocksLevel5AndCarSlot2() {
		PlayLevel("Level_4");
		ActionContainer.mobjMissionDone();
		Assert.Equal('1', mobjPrefs.GetLevelUnlockStatus(mstrSalt)[5]);
		Assert.Equal('1', mobjPrefs.GetUserUnlockedCar(mstrSalt)[2]);
	}

	[Fact]
	public void Job2_Level12_UnlocksOneCarAndItsReplayNoMore() {
		mobjPrefs.SetCarUnlockStatus("1111000000000000000000000000000", mstrSalt);
		PlayLevel("Level_12");
		ActionContainer.mobjMissionDone();
		PlayLevel("Level_12");
		ActionContainer.mobjMissionDone();
		Assert.Equal("1111100000000000000000000000000", mobjPrefs.GetUserUnlockedCar(mstrSalt));
	}

	[Fact]
	public void Job3_FirstMissionDonePausesTheGame_SecondChangesNothing_StartResets() {
		Add<ActionContainer>("Actions");
		MissionDoneCelebration_Parking objCelebration = Add<MissionDoneCelebration_Parking>("Celebration");
		EnginePlayer.RunFrame(0.02f);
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
}
