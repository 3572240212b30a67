/*
 * Shows the quit-confirmation popup with a scale punch, fills its labels in the chosen language,
 * and either quits the app or closes the popup. ExitPopupSceneActive creates the one iTween table,
 * so Button_Cancle and the Android back key need that call to have run first. Cancel reuses the
 * table with PopupDestroy as its completion callback, so the popup hides only after its closing
 * punch.
 */
using UnityEngine;
using System.Collections;

/*
 * 	종료 팝업
 */

public class ExitPopupManager : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;

	public Language defaultLanguage;

	public GameObject _shakeObject;

	public UILabel _exitTitle;
	public UILabel _exitYes;
	public UILabel _exitNo;

	Hashtable _iTweenScale;
	
	void Update(){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			Button_Cancle();
		}
	}

	public void ExitPopupSceneActive(){
		gameObject.SetActive (true);
		_iTweenScale = iTween.Hash ("amount", new Vector3 (0.2f, 0.2f, 0.2f), "time", 0.2f, "oncompletetarget", gameObject, "oncomplete", "ScaleAnimationComplete");

		// shake animation
		iTween.PunchScale(_shakeObject, _iTweenScale);

		// A language value matching none of the cases leaves defaultLanguage at its previous
		// value.
		switch (MainGameManager._languages) {
		case (int)MainGameManager.Languages.Korean:
			defaultLanguage = Language.Korean;
			break;
		case (int)MainGameManager.Languages.English:
			defaultLanguage = Language.English;
			break;
		case (int)MainGameManager.Languages.Spanish:
			defaultLanguage = Language.Español;
			break;
		}
		
		LanguageManager.LoadLanguageFile (defaultLanguage);

		_exitTitle.text = LanguageManager.GetText ("ExitText");
		_exitYes.text = LanguageManager.GetText ("Yes");
		_exitNo.text = LanguageManager.GetText ("No");

	}

	void ScaleAnimationComplete() {
		_iTweenScale["amount"] = Vector3.zero;
	}

	/// <summary>
	/// Clears the menu's popup flag before hiding, so the menu treats the popup as closed.
	/// </summary>
	void PopupDestroy() {
		MenuSceneManager._popupState = false;
		_iTweenScale["amount"] = Vector3.zero;
		gameObject.SetActive (false);
	}

	// 종료
	void Button_Ok () {
		GameObject.Find ("SoundController").GetComponent<SoundManager> ().SoundButtonPlay ();

		googleAnalytics.LogEvent("게임 종료 선택","게임 종료 팝업","버튼 클릭", MainGameManager._playCount);
		// Ends the analytics session after the quit event is logged and before the app exits.
		googleAnalytics.StopSession ();
		googleAnalytics.Dispose ();

		Application.Quit();
	}
	
	// 취소
	void Button_Cancle () {
		GameObject.Find ("SoundController").GetComponent<SoundManager> ().SoundButtonPlay ();

		_iTweenScale["amount"] = new Vector3(0.2f, 0.2f, 0.2f);
		_iTweenScale["oncomplete"] = "PopupDestroy";
		// shake animation
		iTween.PunchScale(_shakeObject, _iTweenScale);
	}

	public void Button_More() {
		googleAnalytics.LogEvent("게임 종료 - 더보기","게임 종료 팝업","버튼 클릭", MainGameManager._playCount);
		GameObject.Find ("SoundController").GetComponent<SoundManager> ().SoundButtonPlay ();

	}


}
