/*
 * Drives a parking mission scene. Start sets up the UI, audio and tutorial state and raises the
 * mission-start action. When a mission is done, it writes progress into strings read and written
 * through DelegateContainer, where each character is one slot. First the next level is unlocked,
 * then a car is unlocked if the current level is an unlock level, and last an achievement is set
 * from the total star count. The level number comes from the scene name.
 */
using UnityEngine;
using System;

/// <summary>
/// mission control
/// </summary>
public class MissionControl_Paking : MonoBehaviour {
    ScoreDisplay mobjScore;
	[SerializeField]int miScoreToAdd=20;

    /// <summary>
    /// For example, a total of 30 stars falls in [25, 35) and sets achievement 5; totals below 10
    /// or from 100 up set nothing here.
    /// </summary>
    int[] miAchivementStarLevels = { 10, 25, 35, 50, 100 }; // number of stars needed for each achievements
    /// <summary>
    /// IsCarLocked maps these levels to car slots 2, 3, 4 and 5.
    /// </summary>
    int[] miCarUnlockNeedLevelIndex = {4, 8, 12, 15 }; // level numbers at which a car gets unlocked
	void Awake () {
		InitVar ();
	}
	
	// Use this for initialization
void Start () {
        // These delegates are raised without null checks, so each needs a subscriber, such as the
        // GUIActions placeholders, by the time Start runs.
        GUIActions.mobjActionAllHide();

        ShowTuto();
        GUIActions.mobjStopMenuAudio();
        ActionContainer.mobjMissionStart();
        SetAudio();
	}
    private void SetAudio()
    {
        GUIActions.mobjActionsSetSound();
    }
    private void ShowTuto()
    {
        // When the tutorial flag is set, the controls tutorial is shown and the flag cleared, so
        // it appears only once; otherwise the mobile input is shown.
        if (DelegateContainer.getTutoStatus()) {
            GUIActions.mobjActionsContolShow();
            GUIActions.mobjActionsHideMobileIp();
            DelegateContainer.setTutoStatus(false);
        }
        else {
            GUIActions.mobjActionsShowMobileIp();
        }
    }
    void InitVar()
    {
         // If no object is tagged Scoreboard, the lookup returns null and accessing transform
         // throws.
         mobjScore = GameObject.FindGameObjectWithTag("Scoreboard").transform.GetComponent<ScoreDisplay>();
      }

	
	/// <summary>
	/// Subscriptions are paired with OnDisable, so a disabled mission ignores these actions.
	/// </summary>
	void OnEnable () {
        ActionContainer.mobjActionObstacleHit += OnObstacleHit;
        ActionContainer.mobjMissionDone+=OnMissionDone;
}
void OnDisable () {
        ActionContainer.mobjActionObstacleHit -= OnObstacleHit;
        ActionContainer.mobjMissionDone-=OnMissionDone;
}

    void OnMissionDone()
    {
            // Level unlock runs first, then the car check, then the star achievement check, each
            // reading fresh strings.
            UnlockNextMission();
            UnlockCar();
            CheckForAchievementsLevels();
    }

    void CheckForAchievementsLevels()
    {
        int iStarEarned = GetNoOfStarsEarned();
        Debug.Log("no of stars achieved " + iStarEarned);
        // Only the band containing the total is written; lower bands are not set by this call.
        if (iStarEarned >= miAchivementStarLevels[0] && iStarEarned < miAchivementStarLevels[1]) // achivement 4
        {
            AchievementUpdate(4);
        }
        else if (iStarEarned >= miAchivementStarLevels[1] && iStarEarned < miAchivementStarLevels[2]) // achievement 5
        {
            AchievementUpdate(5);
        }
        else if (iStarEarned >= miAchivementStarLevels[2] && iStarEarned < miAchivementStarLevels[3]) // achievement 6
        {
            AchievementUpdate(6);
        }
        else if (iStarEarned >= miAchivementStarLevels[3] && iStarEarned < miAchivementStarLevels[4]) // achivement 7
        {
            AchievementUpdate(7);
        }
    }

    int GetNoOfStarsEarned()
    {
        int iStar = 0;
        char charStarEarned;
        string strStarsStaus = DelegateContainer.getNoOfStars();
        // Each '1', '2' or '3' adds its value and any other character adds nothing, so "3120"
        // gives 6.
        for(int iCnt = 0;iCnt<strStarsStaus.Length;iCnt++)
        {
            charStarEarned = strStarsStaus[iCnt];
            if (charStarEarned == '1') // 1 star
            {
                iStar += 1;
            }
             if( charStarEarned == '2') // 2 star
            {
                iStar += 2;
            }
             if( charStarEarned == '3') // 3 star
            {
                iStar += 3;
            }
        }
        return iStar;
    }

    void AddScore()
    {
        this.mobjScore.ScoreAdd(this.miScoreToAdd);
    }


    /// <summary>
    /// True when the given number is one of the unlock levels and its mapped car slot is still '0'.
    /// </summary>
    bool CanCarUnlock(int iCarIndex)
    {
        bool blnResult = false;
        foreach(int iLocked in miCarUnlockNeedLevelIndex)
        {
            if (iLocked == GetLevelNoCurrent()  && IsCarLocked(iCarIndex))
            {
                blnResult = true;
            }
        }

        return blnResult;
    }

    void UnlockCar()
    {
        // Runs before the loop writes the car string, so the message check still sees the car as
        // locked.
        ShowUserStatus(GetLevelNoCurrent());
        foreach(int iLocked in miCarUnlockNeedLevelIndex)
        {
            if (iLocked == GetLevelNoCurrent()  && IsCarLocked(GetLevelNoCurrent()))
            {
                // The unlocked car is the first '0' slot, not necessarily the slot IsCarLocked
                // checked. With the default "11000…" at level 4, slot 2 becomes '1'.
                int iCarIndexToUnlock = GetNextCarToUnlock();
                string strUnlockStatus = DelegateContainer.getCarUnlockStatus();
                strUnlockStatus = strUnlockStatus.Remove(iCarIndexToUnlock, 1);
                strUnlockStatus = strUnlockStatus.Insert(iCarIndexToUnlock, "1");
                DelegateContainer.setsCarUnlockStatus(strUnlockStatus);
                // Car 2 maps to achievement 0 and car 5 to achievement 3, which keeps them apart
                // from the star achievements 4 to 7.
                AchievementUpdate(iCarIndexToUnlock-2); // since 2 cars are already opened
            }
        }

    }


    /// <summary>
    /// Remove then Insert replaces one character with '1'; the index must be below the string
    /// length or Remove throws.
    /// </summary>
    void AchievementUpdate(int iIndex)
    {
        string strAchievement = 
            DelegateContainer.getAchievementRetrieved();
        strAchievement = strAchievement.Remove(iIndex, 1);
        strAchievement = strAchievement.Insert(iIndex, "1");
        DelegateContainer.setAchievementRetrieved(strAchievement);
    }

    /// <summary>
    /// Returns the index of the first '0', or the string length if there is none.
    /// </summary>
    int GetNextCarToUnlock()
    {
        int iNextCar = 0;
        char CarStatus;
        string strUnlockStatus = DelegateContainer.getCarUnlockStatus();
        for (int iCnt = 0; iCnt< strUnlockStatus.Length; iCnt++)
        {
            CarStatus = strUnlockStatus[iCnt];
            if(CarStatus=='0')
            {
                break;
            }
            iNextCar++;
        }
        return iNextCar;
    }

    bool IsCarLocked(int _icarToCheck)
    {
        // Levels 4, 8, 12 and 15 map to car slots 2 to 5; any other value is used as the index
        // directly, and an index past the string end throws.
        switch(_icarToCheck)
        {
            case 4:
                {
                    _icarToCheck = 2;
                    break;
                }
            case 8:
                {
                    _icarToCheck = 3;
                    break;
                }
            case 12:
                {
                    _icarToCheck = 4;
                    break;
                }
            case 15:
                {
                    _icarToCheck = 5;
                    break;
                }
        }

        return (DelegateContainer.getCarUnlockStatus()[_icarToCheck]=='0');
    }

    int GetLevelNoCurrent()
    {
        // A scene named "X_7" gives 7; a name with no '_' or with non-numeric text after it
        // throws.
        return int.Parse((Application.loadedLevelName.Split('_'))[1]);
    }

    void UnlockNextMission()
    {
        string strLevelStatus = DelegateContainer.getsLevelCompleted();
        // The slot written is the current level plus one: after level 3, index 4 becomes '1'. The
        // two calls return the same value.
        strLevelStatus = strLevelStatus.Remove(this.GetNextLevelToUnlock(), 1);
        strLevelStatus = strLevelStatus.Insert(this.GetNextLevelToUnlock(), "1");
        DelegateContainer.setsLevelComplete(strLevelStatus);
    }
    void ShowUserStatus(int iLevelUnlocked)
    {
       if(CanCarUnlock(iLevelUnlocked) )
        {
            GUIActions.mobjActionsUnlockCarMsg();
        }
    }
    int GetNextLevelToUnlock()
    {
        int iCurrentLevelIndex = int.Parse((Application.loadedLevelName.Split('_'))[1]);

        return iCurrentLevelIndex + 1;
    }

    /* calculating the level time category in minutes
     */
    string LevelTime()
    {
  
        float fTmpTime = Time.timeSinceLevelLoad/60f;
        string strTimeCategory = string.Empty;
        if (fTmpTime < 1)
        {
            strTimeCategory = "0-1 min";
        }
        else if (fTmpTime < 2)
        {
            strTimeCategory = "1-2 min";
        }
        else if (fTmpTime < 3)
        {
            strTimeCategory = "2-3 min";
        }
        else if (fTmpTime < 4)
        {
            strTimeCategory = "3-4 min";
        }
        else if (fTmpTime < 5)
        {
            strTimeCategory = "4-5 min";
        }

        return strTimeCategory;
    }
    #region DELEGATES
    /// <summary>
    /// Obstacle hits have no effect on this component.
    /// </summary>
    void OnObstacleHit()
    {

    }
    #endregion DELEGATES
}
