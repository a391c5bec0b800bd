// Stand-ins for the outside services that the scripts call: Unity's Social (the sign-in service)
// and Analytics, the Facebook Audience Network ad SDK, the Google Mobile Ads (AdMob) SDK and Google
// Play Games' sign-out. None is rebuilt: each keeps its small state in memory and writes what the
// service would show or send to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate(Action<bool> _callback);
	}
}

namespace UnityEngine {
	/// <summary>
	/// A local user whose sign-in always succeeds; progress and scores are kept while signed in.
	/// </summary>
	public static class Social {
		internal class LocalUser : ILocalUser {
			public bool authenticated { get; internal set; }
			public void Authenticate(Action<bool> _callback) { authenticated = true; _callback(true); }
		}

		internal static readonly LocalUser mobjUser = new LocalUser();
		static readonly Dictionary<string, double> mdicProgress = new Dictionary<string, double>();
		static readonly Dictionary<string, long> mdicScores = new Dictionary<string, long>();

		public static ILocalUser localUser { get { return mobjUser; } }

		public static void ReportProgress(string _strAchievementId, double _dProgress, Action<bool> _callback) {
			if (mobjUser.authenticated) mdicProgress[_strAchievementId] = _dProgress;
			_callback(mobjUser.authenticated);
		}

		public static void ReportScore(long _lScore, string _strBoardId, Action<bool> _callback) {
			if (mobjUser.authenticated) mdicScores[_strBoardId] = mdicScores.ContainsKey(_strBoardId) ? Math.Max(mdicScores[_strBoardId], _lScore) : _lScore;
			_callback(mobjUser.authenticated);
		}

		public static void ShowAchievementsUI() { Console.WriteLine("Achievements: " + string.Join(", ", mdicProgress.Select(objPair => objPair.Key + " " + objPair.Value + "%"))); }
		public static void ShowLeaderboardUI() { Console.WriteLine("Leaderboards: " + string.Join(", ", mdicScores.Select(objPair => objPair.Key + " " + objPair.Value))); }
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string _strEventName, IDictionary<string, object> _dicData) {
			Console.WriteLine("Analytics " + _strEventName + ": " + string.Join(", ", _dicData.Select(objPair => objPair.Key + "=" + objPair.Value)));
		}
	}
}

namespace AudienceNetwork {
	public static class AdSettings {
		public static void AddTestDevice(string _strDeviceHash) { }
	}

	/// <summary>
	/// Every load is filled at once.
	/// </summary>
	public class InterstitialAd {
		readonly string mstrPlacementId;
		public Action InterstitialAdDidLoad;
		public Action<string> InterstitialAdDidFailWithError;

		public InterstitialAd(string _strPlacementId) { mstrPlacementId = _strPlacementId; }
		public void Register(GameObject _objGameObject) { }
		public void LoadAd() { InterstitialAdDidLoad(); }
		public void Show() { Console.WriteLine("Facebook interstitial shown: " + mstrPlacementId); }
	}
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	/// <summary>
	/// Every request is filled at once; a shown ad is used up.
	/// </summary>
	public class InterstitialAd {
		readonly string mstrAdUnitId;
		bool mblnLoaded;

		public InterstitialAd(string _strAdUnitId) { mstrAdUnitId = _strAdUnitId; }
		public void LoadAd(AdRequest _objRequest) { mblnLoaded = true; }
		public bool IsLoaded() { return mblnLoaded; }
		public void Show() {
			if (!mblnLoaded) return;
			mblnLoaded = false;
			Console.WriteLine("AdMob interstitial shown: " + mstrAdUnitId);
		}
	}
}

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public void SignOut() {
			Social.mobjUser.authenticated = false;
			Console.WriteLine("Signed out");
		}
	}
}
