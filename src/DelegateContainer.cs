/*
 * Exposes saved progress as static delegates that callers invoke or replace: the tutorial flag,
 * stars, unlocked cars, achievements and level status. Every lambda forwards to one shared
 * Preferences instance, which is created when the class is first used. The salted calls all pass
 * the same salt as the example program does when it reads the results.
 */
using System;

/// <summary>
/// The saved progress that the missions read and write, each call going through Preferences.
/// </summary>
public class DelegateContainer {
	const string mstrSalt = "ParkingSalt";
	static Preferences mobjPrefs = new Preferences();

	internal static Func<bool> getTutoStatus = () => mobjPrefs.TutorialShown;
	internal static Action<bool> setTutoStatus = (_blnShown) => mobjPrefs.TutorialShown = _blnShown;
	internal static Func<string> getNoOfStars = () => mobjPrefs.GetStarsEarned(mstrSalt);
	internal static Func<string> getCarUnlockStatus = () => mobjPrefs.GetUserUnlockedCar(mstrSalt);
	internal static Action<string> setsCarUnlockStatus = (_strStatus) => mobjPrefs.SetCarUnlockStatus(_strStatus, mstrSalt);
	internal static Func<string> getAchievementRetrieved = () => mobjPrefs.AchievementRetrieved;
	internal static Action<string> setAchievementRetrieved = (_strStatus) => mobjPrefs.AchievementRetrieved = _strStatus;
	internal static Func<string> getsLevelCompleted = () => mobjPrefs.GetLevelUnlockStatus(mstrSalt);
	internal static Action<string> setsLevelComplete = (_strStatus) => mobjPrefs.SetLevelUnlockStatus(_strStatus, mstrSalt);
}
