/*
 * Checks that Preferences reads defaults while nothing is saved and that values written through
 * one instance are read by a new one. It also checks how the salted getters and setters shape the
 * level string and encrypted values.
 */
using UnityEngine;
using Xunit;

public class PreferencesTests : SceneTest {
	[Fact]
	public void SettingsAndProgress_DefaultWhenUnset_ReadBackWhenSaved() {
		// Defaults are steering code 2, sound on, high score "0", and cars 0 and 1 unlocked.
		Assert.Equal(2, mobjPrefs.SteerControlCode);
		Assert.True(mobjPrefs.Sound);
		Assert.Equal("0", mobjPrefs.GetHighScore(mstrSalt));
		Assert.Equal("1100000000000000000000000000000", mobjPrefs.GetUserUnlockedCar(mstrSalt));
		mobjPrefs.SteerControlCode = 3;
		mobjPrefs.Sound = false;
		mobjPrefs.SetHighScore("900", mstrSalt);
		mobjPrefs.SetCarUnlockStatus("1110000000000000000000000000000", mstrSalt);
		// A new instance shows the values come from storage, not from the writer's fields.
		Preferences objRead = new Preferences();
		Assert.Equal(3, objRead.SteerControlCode);
		Assert.False(objRead.Sound);
		Assert.Equal("900", objRead.GetHighScore(mstrSalt));
		Assert.Equal("1110000000000000000000000000000", objRead.GetUserUnlockedCar(mstrSalt));
	}

	[Fact]
	public void StoredCoinsReadBack() {
		mobjPrefs.SetUserEarnedCoins("250", mstrSalt);
		Assert.Equal("250", mobjPrefs.GetUserEarnedCoins(mstrSalt));
	}

	[Fact]
	public void LevelString_TwoLeadingOnesReadAsFour_LongerReadsAsStored() {
		// A string with only two leading ones reads back with four set, while five leading ones
		// read back as stored.
		mobjPrefs.SetLevelUnlockStatus("1100000000000000000000000000000000000000000", mstrSalt);
		Assert.Equal("1111000000000000000000000000000000000000000", mobjPrefs.GetLevelUnlockStatus(mstrSalt));
		mobjPrefs.SetLevelUnlockStatus("1111100000000000000000000000000000000000000", mstrSalt);
		Assert.Equal("1111100000000000000000000000000000000000000", mobjPrefs.GetLevelUnlockStatus(mstrSalt));
	}

	[Fact]
	public void UserIdAndInstallDateKeptFromFirstRead_EncryptedValueReadsBack() {
		string strUserId = mobjPrefs.UserId, strInstallDate = mobjPrefs.InstallDate;
		Assert.Equal(strUserId, mobjPrefs.GetPreferenceValue("UserId"));
		Assert.Equal(strInstallDate, mobjPrefs.GetPreferenceValue("InstallDate"));
		Assert.Equal(strUserId, new Preferences().UserId);

		// Written straight to PlayerPrefs, encrypted with the salt; the raw read must not show the
		// plain text, but the decrypting read must.
		PlayerPrefs.SetString("Secret", new EnDec().Encrypt("250 coins", mstrSalt));
		string strStored = mobjPrefs.GetPreferenceValue("Secret");
		Assert.DoesNotContain("250", strStored);
		Assert.Equal("250 coins", mobjPrefs.GetDecryptedPrefValue(strStored, mstrSalt));
	}
}
