/*
 * Wires a UI button to open the serialized link through Application.OpenURL. It also listens on
 * GUIActions.mobjActionShowDownloadGame. When that action fires, the object switches itself on
 * unless IsGameDownloaded reports the package as installed. The same serialized string is used
 * both as the URL and as the package name for the installed check.
 */
using UnityEngine;


// Opens the store link of another game.
public class DownloadGameMgr : MonoBehaviour {
	[SerializeField]string mstrGameLink ;
	/// <summary>
	/// Subscribing here and removing in OnDestroy keeps OnShowSelf registered while the object is
	/// inactive, so the action can switch it back on.
	/// </summary>
	void Awake () {
        IniTDelegates();
        InitValues();
	}

    void OnDestroy () {
        GUIActions.mobjActionShowDownloadGame -= OnShowSelf;
    }
    public void ListenerDownloadGame (){
        Application.OpenURL(mstrGameLink);
     }
	// Android and only Android - Determine if the game is already installed
	bool IsGameDownloaded (string _strGameLink){
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject> ("getPackageManager");
			AndroidJavaObject launchIntent = null;
			try {
                launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", _strGameLink);

			} catch (System.Exception) {
				return false;
			}
			if (launchIntent == null) {
				return false;
			}

			return true;
		}
		return false;
	}
    void InitValues()
    {
        // A Button on this object wins; otherwise the first Button found in children is used, and
        // if there is none the AddListener call throws.
        if (this.gameObject.GetComponent<UnityEngine.UI.Button>() != null)
        {
            this.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { ListenerDownloadGame(); });
        }
        else
        {
            this.gameObject.GetComponentInChildren<UnityEngine.UI.Button>().onClick.AddListener(() => { ListenerDownloadGame(); });
        }
    }

    #region DELEGATES
    void IniTDelegates()
    {
        GUIActions.mobjActionShowDownloadGame += OnShowSelf;
    }
    void OnShowSelf()
    {
        // This only activates the object; nothing here deactivates it again.
        if (!IsGameDownloaded(mstrGameLink))
        {
            this.gameObject.SetActive(true);
        }
    }
    #endregion DELEGATES
}
