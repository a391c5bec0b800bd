/*
 * Serves as a shared registry of static UI delegates that any script can raise or subscribe to
 * without holding a reference. While a GUIActions component is enabled, each delegate carries a
 * no-op placeholder, so raising it directly never finds it null. OnDisable removes the
 * placeholders again. Callers raise these delegates with no null check, so a GUIActions component
 * must be enabled before they do.
 */
using UnityEngine;
using System;


public class GUIActions : MonoBehaviour
{
    /**
    * INTERNAL ACTION
    */
    internal static Action mobjActionPauseShow;
    internal static Action mobjActionAllHide;
    internal static Action mobjActionConfirmShow;
    internal static Action mobjActionLoadingShow;
    internal static Action mobjActionLoadingHide;
    internal static Action mobjActionSettingShow;
    internal static Action mobjActionsContolShow;
    internal static Action mobjActionsHideMobileIp;
    internal static Action mobjActionsShowMobileIp;
    internal static Action mobjActionsHideCarSelectionUI;
    internal static Action mobjActionShowDownloadGame;
    internal static Action mobjActionsUnlockCarMsg;
    internal static Action mobjActionsSoundBtn;
    internal static Action mobjActionsSetSound;

    /// <summary>
    /// Delegate type used only by mMsgShow, so message handlers receive the text.
    /// </summary>
    internal delegate void mDelMsg(string _strMsg);
    internal static Action mobjSteeringToggleOff;
    internal static Action mobjSteeringToggleOn;

	internal static Action mobjMsgBoxHide;
	
	internal static Action mobjActionDownloadGame;
	internal static Action mobjActionPrivcyPolicyShow;
    internal static Action mobjActionSteerSideChanged;
    /// <summary>
    /// Raised with a string; its placeholder is the string overload of DummyMethod.
    /// </summary>
    internal static mDelMsg mMsgShow;

	internal static Action mobjPauseShow;
	internal static Action mobjActionSettingHide;
        internal static Action mobjPlayMenuAudio;
    internal static Action mobjStopMenuAudio;

	/// <summary>
	/// The fields are static, so each enabled GUIActions instance adds one more placeholder to
	/// every delegate. Any new action field needs a matching line here and in OnDisable, or raising
	/// it can throw.
	/// </summary>
	void OnEnable () {
        mobjActionPauseShow += DummyMethod;
        mobjActionAllHide += DummyMethod;
        mobjActionConfirmShow += DummyMethod;
        mobjActionLoadingShow += DummyMethod;
        mobjActionLoadingHide += DummyMethod;
        mobjMsgBoxHide+= DummyMethod;
		mobjActionsContolShow +=DummyMethod;
		mobjActionSettingShow +=DummyMethod;
        mobjActionsHideMobileIp += DummyMethod;
        mobjActionsShowMobileIp += DummyMethod;
        mobjSteeringToggleOff += DummyMethod;
        mobjSteeringToggleOn += DummyMethod;
		mobjActionSettingHide +=DummyMethod;
		mobjActionsSoundBtn +=DummyMethod;
        mobjActionsUnlockCarMsg += DummyMethod;
		mobjActionsHideCarSelectionUI +=DummyMethod;
		mobjActionsSetSound +=DummyMethod;
		// Overload resolution picks DummyMethod(string) here because mMsgShow is an mDelMsg.
		mMsgShow +=DummyMethod;
		mobjActionDownloadGame +=DummyMethod;
        mobjActionShowDownloadGame += DummyMethod;
		mobjActionPrivcyPolicyShow +=DummyMethod;
		mobjPauseShow +=DummyMethod;
            mobjPlayMenuAudio += DummyMethod;
            mobjStopMenuAudio += DummyMethod;
            mobjActionSteerSideChanged += DummyMethod;
    }
	
	/// <summary>
	/// Removes the placeholders; until OnEnable adds them again, invoking a delegate with no other
	/// subscribers throws NullReferenceException.
	/// </summary>
	void OnDisable () {
        mobjActionPauseShow -= DummyMethod;
        mobjActionAllHide -= DummyMethod;
        mobjActionConfirmShow -= DummyMethod;
        mobjActionLoadingShow -= DummyMethod;
        mobjActionLoadingHide -= DummyMethod;
		mobjActionSettingShow -=DummyMethod;
		mobjActionsContolShow -=DummyMethod;
		mobjActionsSoundBtn -=DummyMethod;
        mobjMsgBoxHide-= DummyMethod;
         mobjActionsHideMobileIp -= DummyMethod;
        mobjActionsShowMobileIp -= DummyMethod;
        mobjSteeringToggleOff -= DummyMethod;
        mobjSteeringToggleOn -= DummyMethod;
		mobjActionSettingHide -=DummyMethod;
        mobjActionsUnlockCarMsg -=  DummyMethod;
		mobjActionsSetSound -=DummyMethod;
        mobjActionDownloadGame -= DummyMethod;
        mobjActionShowDownloadGame -= DummyMethod;
		mobjPauseShow -=DummyMethod;
		mobjActionsHideCarSelectionUI -=DummyMethod;
		mobjActionPrivcyPolicyShow -=DummyMethod;
		mMsgShow -=DummyMethod;
		 mobjPlayMenuAudio -= DummyMethod;
        mobjStopMenuAudio -= DummyMethod;
         mobjActionSteerSideChanged -= DummyMethod;
   }
	/// <summary>
	/// The Action fields bind to this parameterless overload.
	/// </summary>
	void DummyMethod(){}

	void DummyMethod(string _strMsg){}
}
