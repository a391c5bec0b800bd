/*
 * Reports gameplay events to Unity Analytics as custom events. On quit it sends a per-device event
 * with the elapsed minutes and the last unlocked level. Level failed, completed and left events
 * label their duration as a one-minute range.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class Analytics_ToUse : MonoBehaviour
{
	public int lastLevelUnlocked;



	private string userID;

	string GameVersion = "1.0.4";

	// Use this for initialization
	void Start ()
	{
		userID = SystemInfo.deviceUniqueIdentifier;
	}

	void OnApplicationQuit()
	{
		string eventName = "Rtn_" + userID;
		// The cast binds before the division, so the seconds are truncated and then
		// integer-divided: 150.7 s becomes 150, then 2, giving the label "2-3 Min".
		int time = (int) Time.realtimeSinceStartup/60;
		string timeGroup = time + "-" + (time+1)+" Min" ;
		Analytics.CustomEvent(eventName, new Dictionary<string, object>
		{
			{ "Time", timeGroup },
			{ "Last Unlocked Level", lastLevelUnlocked },
		});
	}

	public void LevelFailed(int Level,int time,bool replay)
	{
		string eventName = "Egmnt_" + Level;
		string timeGroup = time + "-" + (time+1)+" Min" ;
		Analytics.CustomEvent(eventName, new Dictionary<string, object>
		{
			{ "Level Failed", timeGroup },
			{ "Replay", replay.ToString() },
		});
	}

	public void LevelCompleted(int Level,int time,bool next)
	{
		string eventName = "04_Egmnt_" + Level;
		string timeGroup = time + "-" + (time+1)+" Min" ;
		Analytics.CustomEvent(eventName, new Dictionary<string, object>
		{
			{ "Level Completed", timeGroup },
			{ "Next", next.ToString() },
		});
	}

	public void LevelLeft(int Level,int time)
	{
		// Uses the same event name as LevelCompleted, so only the parameter key tells the two
		// events apart.
		string eventName = "04_Egmnt_" + Level;
		string timeGroup = time + "-" + (time+1)+" Min" ;
		Analytics.CustomEvent(eventName, new Dictionary<string, object>
		{
			{ "Level Left", timeGroup },
		});
	}
}
