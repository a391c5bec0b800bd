/*
 * Wraps Unity's Social API: it authenticates the local user at Start and logs the result, unlocks
 * achievements by reporting full progress, reports scores and opens the achievement and
 * leaderboard screens. The numbered methods each pass a fixed ID to UnlockAchievement, and every
 * report callback ignores its outcome.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;

public class GameServices : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{


		Social.localUser.Authenticate ((bool success) =>
			{
				Debug.Log("Player log in:" + success);
			});
	}

	#region For Game1

	public void UnlockAchievement1()
	{
		UnlockAchievement("ACHIEVEMENT_ID_1");
	}

	public void UnlockAchievement2()
	{
		UnlockAchievement("ACHIEVEMENT_ID_2");
	}
	public void UnlockAchievement3()
	{
		UnlockAchievement("ACHIEVEMENT_ID_3");
	}

	public void UnlockAchievement4()
	{
		UnlockAchievement("ACHIEVEMENT_ID_4");
	}

	public void UnlockAchievement5()
	{
		UnlockAchievement("ACHIEVEMENT_ID_5");
	}

	public void UnlockAchievement6()
	{
		UnlockAchievement("ACHIEVEMENT_ID_6");
	}

	public void UnlockAchievement7()
	{
		UnlockAchievement("ACHIEVEMENT_ID_7");
	}

	public void UnlockAchievement8()
	{
		UnlockAchievement("ACHIEVEMENT_ID_8");
	}
	#endregion
	public void UnlockAchievement(string AchievementId)
	{
		// Social.ReportProgress takes progress from 0 to 100, so 100f marks the achievement
		// complete.
		Social.ReportProgress (AchievementId, 100f, (success) => { });
	}

	public void ReportScore(long score, string LeaderboardId)
	{
		Social.ReportScore(score, LeaderboardId, (success) => {   });
	}

	public void ShowAchievement()
	{
		Social.ShowAchievementsUI();
	}

	public void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI ();
	}

	public void SignOut()
	{
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
	}
}
