/*
 * Wraps PlayerPrefs string storage behind typed properties and get/set pairs. Each getter reads a
 * string by key. When the key is missing it returns a default, otherwise it converts the stored
 * text. Some getters save their default on the first read (UserId, InstallDate, high score, coins,
 * gems), while the rest only return it. Progress such as levels, cars, stars and achievements is
 * kept as strings with one character per slot.
 */
using UnityEngine;
using System;

public class Preferences {
	// variables
	const string mstrVibration ="Vibration";
	const string mstrSound = "Sound";
	const string mstrTutorial = "Tutorial";
	const string mstrHighScore = "HighScore";
	const string mstrUserCoins = "UserCoins";
	const string mstrUserGems = "UserGems";
	const string mstrLanguage = "Language";
	const string mstrCarUnlockStatus = "CarUnlock";
	const string mstrStarsEarned = "StarsEarned";
	const string mstrLevelUnlockStatus = "Level";
	const string mstrSteerControlSelected = "SteerControlCode";
	const string mstrPlayerPlayedGameCounter = "PlayerPlayedGameCounter";
	const string mstrUserAge = "UserAge";
	const string mstrSteerSideLhs = "SteerSideIsRhs";
	const string mstrAchievementAchieved = "AchievementAchieved";
	const string mstrUserId = "UserId";
	const string mstrInstallDate = "InstallDate";
	const string mstrAchievementAchievedUploaded = "AchievementAchievedUploaded";
	const string mstrTodaysBest = "TodaysBest";


	#region ACCESSIBILITY
	public int SteerControlCode{
		get{
			string strCode = this.GetPreferenceValue(mstrSteerControlSelected);
			if(strCode ==string.Empty){
				return 2; // default steer control is code 2
			}
			else{
				// Convert.ToInt32 throws on non-numeric text.
				return Convert.ToInt32(strCode);
			}
		}
		set{
			// Stored as decimal text, which the getter parses back.
			this.SetPreferenceValue(mstrSteerControlSelected, Convert.ToString(value));
		}	
	}

	public int PlayerNoOfTimes{
		get{
			string strCode = this.GetPreferenceValue(mstrPlayerPlayedGameCounter);
			if(strCode ==string.Empty){
				// The default is returned but never saved.
				return 1; // default value is 1
			}
			else{
				return Convert.ToInt32(strCode);
			}
		}
		set{
			this.SetPreferenceValue(mstrPlayerPlayedGameCounter, Convert.ToString(value));
		}	
	}

	public int UserAge{
		get{
			string strCode = this.GetPreferenceValue(mstrUserAge);
			if(strCode ==string.Empty){
				return 1; // default value is 1
			}
			else{
				return Convert.ToInt32(strCode);
			}
		}
		set{
			this.SetPreferenceValue(mstrUserAge, Convert.ToString(value));
		}	
	}

	public bool SteerSideIsLHs{
		get{
			string strSteerSideLHsValue = this.GetPreferenceValue(mstrSteerSideLhs);
			if(strSteerSideLHsValue ==string.Empty){
				return false; 
			}
			else{
				// Convert.ToBoolean accepts the "True"/"False" text that Convert.ToString(bool)
				// writes, ignoring case.
				return Convert.ToBoolean(strSteerSideLHsValue);
			}
		}
		set{
			this.SetPreferenceValue(mstrSteerSideLhs, Convert.ToString(value));
		}	
	}

	/** Achieved means;
	 * when user is eligible for earning the achievement but that achivement has not been
	 * retrieved from the server, we are mentioning it as Achieved. 
	 * One the user earn the achievement and also the paltform retrieveds the achievement
	 * we will NOT mark it as achieved
	 */
	public string AchievementRetrieved{
		get{
			string strAchieved = this.GetPreferenceValue(mstrAchievementAchieved);
			if(strAchieved ==string.Empty){
				// 0 means not achieved yet
				return "0000000000000000000000000";
			}
			else{
				// 1 means not retried yet after achieving
				return strAchieved;
			}
		}
		set{
			this.SetPreferenceValue(mstrAchievementAchieved, value);
		}	
	}


	public string UserId{
		get{
			string strUserId = this.GetPreferenceValue(mstrUserId);
			if(strUserId ==string.Empty){
				// generating the unique user ID
				string strUserID = "User- " + UnityEngine.Random.Range(0f, 100000000f);
				this.SetPreferenceValue(mstrUserId, strUserID);
				return strUserID;
			}
			else{
				return strUserId;
			}
		}
		set{
			this.SetPreferenceValue(mstrUserId, value);
		}	
	}

	/** Just to display to user.
	 */
	public string InstallDate{
		get{
			string strInstallDate = this.GetPreferenceValue (mstrInstallDate);
			if (strInstallDate == string.Empty) {
				// Uses the current culture's short date format, fixed at the first read.
				string strDate = System.DateTime.Today.ToShortDateString ();
				this.SetPreferenceValue (mstrInstallDate, strDate);
				return strDate;
			}
			else {
				return strInstallDate;
			}
		}
		set{
			this.SetPreferenceValue(mstrInstallDate, value);
		}	
	}

	/**
	 * achievements that has been retrieved and also uploaded to the server
	 */
	public string AchievementRetrievedUploaded{
		get{
			string strAchievedAndUploaded = this.GetPreferenceValue(mstrAchievementAchievedUploaded);
			if(strAchievedAndUploaded ==string.Empty){
				// 0 means not achieved yet
				return "0000000000000000000000000000000"; // default value 0000000000000000000000000000000
			}
			else{
				// 1 means not retried yet after achieving
				return strAchievedAndUploaded;
			}
		}
		set{
			this.SetPreferenceValue(mstrAchievementAchievedUploaded, value);
		}	
	}

	public int TodaysBest{
		get{
			string strTodaysBest = this.GetPreferenceValue(mstrTodaysBest);
			if(strTodaysBest ==string.Empty){
				return 0; // default value is 0
			}
			else{
				return Convert.ToInt32(strTodaysBest);
			}
		}
		set{
			this.SetPreferenceValue(mstrTodaysBest, Convert.ToString(value));
		}	
	}

	public string Language{
		get{
			string strResult = this.GetPreferenceValue(mstrLanguage);
			// An unset language reads as "0" without saving.
			return (strResult == string.Empty)?"0":strResult;
		}
		set{
			this.SetPreferenceValue(mstrLanguage, value);
		}
	}
	#endregion ACCESSIBILITY

	#region AUDIO_VIBRATION
	public bool Sound {
		get {
			string strSnd =this.GetPreferenceValue (mstrSound);
			if(strSnd == string.Empty )
			{
				// The default true is returned but never saved.
				return true;
			}

			return (Convert.ToBoolean (strSnd) );
		}
		set {
			this.SetPreferenceValue (mstrSound, Convert.ToString(value));
		}
	}
	#endregion AUDIO_VIBRATION

	public bool TutorialShown {
		get {
			string strTutShown = this.GetPreferenceValue (mstrTutorial);
			if(strTutShown == string.Empty )
			{
				// An unset flag reads as true, so a fresh install reports the tutorial as shown.
				return true;
			}
			return (Convert.ToBoolean( strTutShown));
		}
		set {
			this.SetPreferenceValue(mstrTutorial, Convert.ToString (value));
		}
	}

	public string GetHighScore(string _strSalt) {
		string strHighScore = this.GetPreferenceValue (mstrHighScore);
		if (strHighScore == string.Empty) {
			// The first read saves "0", so the key exists afterwards.
			SetHighScore (Convert.ToString(0), _strSalt);
			return Convert.ToString(0);
		} else {
			return strHighScore;
		}
	}	
	public void SetHighScore(string _strHighScore, string _strSalt) {
		this.SetPreferenceValue(mstrHighScore, _strHighScore);
	}


    public string GetUserEarnedCoins(string _strSalt) {
        string strTotalCoins = this.GetPreferenceValue(mstrUserCoins);
        if (strTotalCoins == string.Empty) {
            // Saves "0" on the first read, as the high score does.
            SetUserEarnedCoins("0", _strSalt);
            return "0";
        } else {
            return strTotalCoins;
        }
    }
    public void SetUserEarnedCoins(string _strEarnedCoins, string _strSalt) {

        this.SetPreferenceValue(mstrUserCoins, _strEarnedCoins);
    }
    #region GEMS
    public string GetUserEarnedGems(string _strSalt) {
        string strTotalGems = this.GetPreferenceValue(mstrUserGems);
        if (strTotalGems == string.Empty) {
            // Same first-read behaviour as coins.
            SetUserEarnedGems("0", _strSalt);
            return "0";
        } else {
            return strTotalGems;
        }
    }
    public void SetUserEarnedGems(string _strEarnedGems, string _strSalt) {

        this.SetPreferenceValue(mstrUserGems, _strEarnedGems);
    }
    #endregion GEMS

    #region LEVEL_UNLOCK_STATUS
    public void SetLevelUnlockStatus(string _strLevelComplete, string _strSalt) {
        // The whole level string is replaced; callers write it one slot at a time.
        this.SetPreferenceValue(mstrLevelUnlockStatus, _strLevelComplete);
    }
    public string GetLevelUnlockStatus(string _strSalt) {
        string Level = this.GetPreferenceValue(mstrLevelUnlockStatus);
        // An empty value or one with only two, three or four leading ones is returned with exactly
        // four leading ones, so levels 0 to 3 always read as open. The normalized value is
        // returned but not saved.
        if (Level == string.Empty || Level == "1100000000000000000000000000000000000000000" || Level =="1110000000000000000000000000000000000000000"
            || Level =="1111000000000000000000000000000000000000000")
        {

			return "1111000000000000000000000000000000000000000";
        }
        else{
			return Level;
		}
    }
    #endregion LEVEL_UNLOCK_STATUS


    #region CAR_UNLOCK_STATUS
    public string GetUserUnlockedCar(string _strSalt) {
        string strCarStatus = this.GetPreferenceValue(mstrCarUnlockStatus);
        if (strCarStatus == string.Empty) {
            // Two cars are open by default, out of 31 slots.
            return "1100000000000000000000000000000";
        }
        else {
            return strCarStatus;
        }
    }
    public void SetCarUnlockStatus(string _strStatus, string _strSalt) {
        this.SetPreferenceValue(mstrCarUnlockStatus, _strStatus);
    }
    #endregion CAR_UNLOCK_STATUS


    #region STAR_EARNED_STATUS
    public string GetStarsEarned(string _strSalt) {
        string strStarsEarnedStatus = this.GetPreferenceValue(mstrStarsEarned);
        if (strStarsEarnedStatus == string.Empty) {
            // 33 slots; each holds 0 to 3 stars for a level, which MissionControl_Paking sums.
            return "000000000000000000000000000000000";
        }
        else {
			return strStarsEarnedStatus;
        }
    }
    public void SetStarsEarned(string _strStatus, string _strSalt) {
        this.SetPreferenceValue(mstrStarsEarned, _strStatus);
    }
    #endregion STAR_EARNED_STATUS



    /// <summary>
    /// Decrypts the given text itself, not a stored key; the caller reads the raw value first.
    /// </summary>
    public string GetDecryptedPrefValue(string _strValueToDecrypt, string _strSalt) {
        var encptDec = new EnDec();
        return encptDec.Decrypt(_strValueToDecrypt, _strSalt);
    }
    /// <summary>
    /// Stores the encrypted text, so it must be read back through GetDecryptedPrefValue.
    /// </summary>
    private void SetEncryptedPreferenceValue(string _strPrefName, string _strPrefValue, string _strSalt) {
        var encptDec = new EnDec();

        PlayerPrefs.SetString(_strPrefName, encptDec.Encrypt(_strPrefValue, _strSalt));
    }
    public string GetPreferenceValue(string _strPrefName) {
        // PlayerPrefs.GetString returns an empty string for a missing key, which is what every
        // empty check above relies on.
        return PlayerPrefs.GetString(_strPrefName);
    }
    private void SetPreferenceValue(string _strPrefName, string _strPrefValue) {
        // PlayerPrefs holds the value in memory until it is saved, either by PlayerPrefs.Save or
        // on application quit.
        PlayerPrefs.SetString(_strPrefName, _strPrefValue);
    }
}
