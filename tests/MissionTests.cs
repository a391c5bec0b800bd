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
}
