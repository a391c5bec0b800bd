using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share PlayerPrefs, the static events and the clock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new run of the player: a fresh scene, no saved values, no subscribers
/// left on the static events, and the console captured.
/// </summary>
public abstract class SceneTest {
	protected const string mstrSalt = "ParkingSalt";
	protected readonly Preferences mobjPrefs = new Preferences();
	readonly StringWriter mobjConsole = new StringWriter();

	protected SceneTest() {
		Console.SetOut(mobjConsole);
		EnginePlayer.Restart("Level_4");
		foreach (Type objType in new[] { typeof(GUIActions), typeof(ActionContainer) }) {
			foreach (FieldInfo objField in objType.GetFields(BindingFlags.Static | BindingFlags.NonPublic)) {
				objField.SetValue(null, null);
			}
		}
	}

	protected string ConsoleText { get { return mobjConsole.ToString(); } }

	protected static T Add<T>(string _strName, string _strTag = "Untagged") where T : Component, new() {
		GameObject objGo = new GameObject(_strName);
		objGo.tag = _strTag;
		return objGo.AddComponent<T>();
	}

	/// <summary>
	/// The level's scene with its event holders and mission control, loaded and run for one frame.
	/// </summary>
	protected void PlayLevel(string _strLevel) {
		Application.LoadLevel(_strLevel);
		Add<GUIActions>("GUI");
		Add<ActionContainer>("Actions");
		Add<ScoreDisplay>("Score", "Scoreboard");
		Add<MissionControl_Paking>("MissionControl");
		EnginePlayer.RunFrame(0.02f);
	}

	protected void CompleteLevel(string _strLevel) {
		PlayLevel(_strLevel);
		ActionContainer.mobjMissionDone();
	}
}
