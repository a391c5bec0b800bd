using UnityEngine;
using Xunit;

public class PreferencesTests : SceneTest {
	[Fact]
	public void Job4_StoredCoinsReadBack() {
		mobjPrefs.SetUserEarnedCoins("250", mstrSalt);
		Assert.Equal("250", mobjPrefs.GetUserEarnedCoins(mstrSalt));
	}
}
