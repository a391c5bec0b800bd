/*
 * When a mission is done, it pauses the game once by setting Time.timeScale and
 * AudioListener.volume to 0, and it clears AllowResume. Start and OnEnable reset the pause state.
 */
using UnityEngine;

public class MissionDoneCelebration_Parking : MonoBehaviour {
    public Font mobjFontPauseMenuFont;

	internal bool mbPauseEnabled=false ;
	private bool mbIsMIssionMsgPassed = false;
	internal bool AllowResume = true;
    // Use this for initialization
    void Start () {
		AllowResume = true;
		mbPauseEnabled=false ;
		// Time.timeScale is global and survives scene loads, so a pause left from an earlier scene
		// is undone here.
		Time.timeScale = 1 ;
		AudioListener.volume = 1 ;
	}
	
	void OnEnable () {
				 mbPauseEnabled=false ;
		AllowResume = true;
		ActionContainer.mobjMissionDone+=OnMissionDone;
		ActionContainer.mobjMissionRestart+=OnMissionRestart;
			}
	void OnDisable () {
		ActionContainer.mobjMissionDone-=OnMissionDone;
				ActionContainer.mobjMissionRestart-=OnMissionRestart;
	}


    internal void PauseOrResumeGame()
    {
        // Toggles the pause, so calling it twice resumes play.
        mbPauseEnabled = !mbPauseEnabled;
        Time.timeScale = mbPauseEnabled ? 0 : 1;
        AudioListener.volume = mbPauseEnabled ? 0 : 1;
    }

    void OnGUI()
    {

       
    }
   

    void OnMissionDone(){
		// This flag is never cleared in this class, so only the first mission-done event on this
		// instance toggles the pause.
		if (mbIsMIssionMsgPassed == false) {
			PauseOrResumeGame ();
			AllowResume = false;
			mbIsMIssionMsgPassed = true;
		}

	}
	void OnMissionRestart(){
		}
}
