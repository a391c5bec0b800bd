// The start: does Unity's part for one level and no more. It loads the level's scene, builds its
// objects as the scene file would, runs frames and gives the player's input; every outcome it
// prints is computed by the scripts in src/.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The same salt that DelegateContainer passes, so the results read after parking use the salt
	/// the missions save with.
	/// </summary>
	const string mstrSalt = "ParkingSalt";

	public static void Main(string[] _arrArgs) {
		string strLevel = _arrArgs.Length > 0 ? _arrArgs[0] : "Level_4";
		// The number is the text after the first underscore, so Level_4 gives 4. A name with no
		// underscore throws IndexOutOfRangeException, and a part that is not a number throws
		// FormatException.
		int iLevel = int.Parse(strLevel.Split('_')[1]);
		// Loading comes first because LoadLevel empties the scene and pending Invokes and zeroes
		// timeSinceLevelLoad. Any object built before it would be dropped.
		Application.LoadLevel(strLevel);

		// The scene, as its file lays it out.
		new GameObject("GUI").AddComponent<GUIActions>();
		// AddComponent on an active object runs Awake and OnEnable at once. ActionContainer
		// therefore subscribes its do-nothing handler here, and the direct call to mobjMissionDone
		// further down finds a delegate.
		new GameObject("Actions").AddComponent<ActionContainer>();
		GameObject objScore = new GameObject("Scoreboard");
		objScore.tag = "Scoreboard";
		objScore.AddComponent<ScoreDisplay>();
		GameObject objMission = new GameObject("MissionControl");
		objMission.AddComponent<MissionControl_Paking>();
		objMission.AddComponent<MissionDoneCelebration_Parking>();
		GameObject objAds = new GameObject("Ads");
		objAds.AddComponent<FaceBookAds>();
		objAds.AddComponent<AdmobAds>();
		AdManager objAdManager = objAds.AddComponent<AdManager>();
		Analytics_ToUse objAnalytics = new GameObject("Analytics").AddComponent<Analytics_ToUse>();
		// Set after AddComponent has already run Awake and OnEnable, but before the first frame
		// runs Start.
		objAnalytics.lastLevelUnlocked = iLevel;
		GameServices objServices = new GameObject("GameServices").AddComponent<GameServices>();
		GameObject objDownload = new GameObject("DownloadGamePanel");
		Button objDownloadButton = objDownload.AddComponent<Button>();
		// The field is filled by reflection after Awake and OnEnable have run. The next line's
		// SetActive(false) then calls OnDisable, and the hidden panel gets no Start or Update
		// until it is shown.
		EnginePlayer.SetSerializedField(objDownload.AddComponent<DownloadGameMgr>(), "mstrGameLink", "market://details?id=com.example.othergame");
		objDownload.SetActive(false);
		GameObject objDied = new GameObject("DiedText");
		// Deactivated before its components are added, so Text and DiedText are not woken now.
		// Their Awake and OnEnable run at the death screen's SetActive(true), after mstrDieMsg has
		// been set.
		objDied.SetActive(false);
		Text objDiedText = objDied.AddComponent<Text>();
		EnginePlayer.SetSerializedField(objDied.AddComponent<DiedText>(), "mstrDieMsg", new[] { "You crashed!", "Wrecked! Try again." });
		GameObject objPlayer = new GameObject("Player");
		objPlayer.tag = "Player";
		BoxCollider objPlayerBody = objPlayer.AddComponent<BoxCollider>();
		objPlayer.AddComponent<RCCEnterExitPlayer>();
		GameObject objVehicle = new GameObject("Vehicle");
		objVehicle.transform.position = new Vector3(0, 0, 2.5f);
		// The box spans z from 1 to 4, so a Physics.Raycast from the origin along Vector3.forward
		// enters it at 1. The player's own unit box holds that origin and is left out.
		objVehicle.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 3);
		objVehicle.AddComponent<RCCCarController>();
		GameObject objObstacles = new GameObject("Obstacles");
		Rigidbody[] arrPieces = { NewChild(objObstacles, "Barrel").AddComponent<Rigidbody>(), NewChild(objObstacles, "Crate").AddComponent<Rigidbody>() };
		foreach (Rigidbody objPiece in arrPieces) objPiece.isKinematic = true;
		objObstacles.AddComponent<DynamicObstable>();
		GameObject objPedal = new GameObject("GasPedal");
		RCCNGUIController objPedalInput = objPedal.AddComponent<RCCNGUIController>();
		RCCAIWaypointsContainer objWaypoints = new GameObject("Waypoints").AddComponent<RCCAIWaypointsContainer>();
		for (int i = 0; i < 3; i++) {
			GameObject objWaypoint = NewChild(objWaypoints.gameObject, "Waypoint" + i);
			// The waypoints land at (0,0,0), (30,0,40) and (60,0,0), because i % 2 * 40 lifts only
			// the odd one.
			objWaypoint.transform.position = new Vector3(i * 30, 0, i % 2 * 40);
			objWaypoints.waypoints.Add(objWaypoint.transform);
		}
		RCCAIBrakeZonesContainer objBrakeZones = new GameObject("BrakeZones").AddComponent<RCCAIBrakeZonesContainer>();
		GameObject objZone = NewChild(objBrakeZones.gameObject, "BrakeZone");
		objZone.transform.position = new Vector3(30, 0, 40);
		objZone.AddComponent<BoxCollider>().size = new Vector3(10, 2, 5);
		objZone.AddComponent<RCCAIBrakeZone>();
		objBrakeZones.brakeZones.Add(objZone.transform);

		// The UI panels that the events open.
		GUIActions.mobjActionsContolShow += () => Console.WriteLine("UI: tutorial controls shown");
		GUIActions.mobjActionsShowMobileIp += () => Console.WriteLine("UI: mobile input shown");
		GUIActions.mobjActionsUnlockCarMsg += () => Console.WriteLine("UI: new car unlocked message");

		Console.WriteLine("== " + strLevel + ": first frame");
		EnginePlayer.RunFrame(0.02f);

		Console.WriteLine("== the player faces the vehicle and presses E");
		// The key is queued: GetKeyDown reports it only during the next RunFrame, and then it is
		// cleared.
		EnginePlayer.PressKey(KeyCode.E);
		EnginePlayer.RunFrame(0.02f);
		Console.WriteLine("player on foot: " + objPlayer.activeSelf);

		Console.WriteLine("== the vehicle hits the obstacles");
		// SendMessage reaches only the behaviours on the Obstacles object itself, not its
		// children, and hands them a Collision carrying the player's collider.
		objObstacles.SendMessage("OnCollisionEnter", new Collision(objPlayerBody));
		// The bool cast is true while the piece still has a parent transform.
		foreach (Rigidbody objPiece in arrPieces) Console.WriteLine(objPiece.gameObject.name + " attached: " + (bool)objPiece.transform.parent + ", kinematic: " + objPiece.isKinematic);

		Console.WriteLine("== the gas pedal is held for 0.5 s, then released for 0.5 s");
		objPedal.SendMessage("OnPress", true);
		RunSeconds(0.5f);
		Console.WriteLine("pedal input while held: " + objPedalInput.input);
		objPedal.SendMessage("OnPress", false);
		RunSeconds(0.5f);
		Console.WriteLine("pedal input after release: " + objPedalInput.input);

		Console.WriteLine("== the vehicle parks");
		ActionContainer.mobjMissionDone();
		Preferences objPrefs = new Preferences();
		Console.WriteLine("levels:       " + objPrefs.GetLevelUnlockStatus(mstrSalt));
		Console.WriteLine("cars:         " + objPrefs.GetUserUnlockedCar(mstrSalt));
		Console.WriteLine("achievements: " + objPrefs.AchievementRetrieved);
		Console.WriteLine("time scale:   " + Time.timeScale);

		Console.WriteLine("== the level-complete screen's buttons");
		// Whole minutes since load, truncated. At a time scale of 1 the frames above add up to
		// 1.04 s, which gives 0.
		objAnalytics.LevelCompleted(iLevel, (int)(Time.timeSinceLevelLoad / 60), true);
		objAdManager.OnLevelCompleteInterstitial();
		objAdManager.OnPlayInterstitial();
		objServices.UnlockAchievement1();
		objServices.ReportScore(1200, "LEADERBOARD_ID");
		objServices.ShowAchievement();
		objServices.ShowLeaderboard();
		objServices.SignOut();

		Console.WriteLine("== the menu offers the other game, and the player clicks download");
		GUIActions.mobjActionShowDownloadGame();
		Console.WriteLine("download panel shown: " + objDownload.activeSelf);
		objDownloadButton.onClick.Invoke();

		Console.WriteLine("== the editor's scene view");
		EnginePlayer.DrawGizmos();

		Console.WriteLine("== the death screen");
		// This is the object's first activation, so Text and DiedText get Awake and OnEnable now.
		objDied.SetActive(true);
		Console.WriteLine("death message: " + objDiedText.text);

		Console.WriteLine("== quit");
		// Quit broadcasts OnApplicationQuit, then writes PlayerPrefs to its file.
		Application.Quit();
	}

	static GameObject NewChild(GameObject _objParent, string _strName) {
		GameObject objChild = new GameObject(_strName);
		objChild.transform.parent = _objParent.transform;
		return objChild;
	}

	/// <summary>
	/// Splits the span into five equal frames, so 0.5 gives five frames of 0.1 s. RunFrame scales
	/// each by Time.timeScale.
	/// </summary>
	static void RunSeconds(float _fSeconds) {
		for (int i = 0; i < 5; i++) EnginePlayer.RunFrame(_fSeconds / 5);
	}
}
