/*
 * Slides the help panel in to local zero and back out to x = 800, filling the color-game help text
 * in the selected language. Both moves share one iTween table: HelpSceneActive builds it with no
 * completion callback. Button_Back then changes the target and sets HelpSceneDestroy, so the panel
 * hides only after sliding out.
 */
using UnityEngine;
using System.Collections;

/*
 * 도움말 씬 
 */ 

public class HelpsceneManager : MonoBehaviour {
	
	public Language defaultLanguage;

	public MainGameManager _gameManager;

	public UILabel _colorLeftText;
	public UILabel _colorRightText;

	Hashtable _iTweenMove;
	
	void Update(){
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)){
			Button_Back();
		}
	}
	
	public void HelpSceneActive(){

		// An unmatched language value keeps the previous defaultLanguage.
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

		_colorLeftText.text = LanguageManager.GetText ("HelpColorLeft");
		_colorRightText.text = LanguageManager.GetText ("HelpColorRight");
		_iTweenMove = iTween.Hash ("position", Vector3.zero, "islocal", true, "speed", 2000f, "time", 0.15f, "delay", 0f, "easeType", iTween.EaseType.easeInOutExpo, "oncompletetarget", gameObject, "oncomplete", string.Empty);
		gameObject.SetActive (true);
		iTween.MoveTo (gameObject, _iTweenMove);
	}

	// 뒤로가기
	public void Button_Back () {
		GameObject.Find ("GameManager").GetComponent<MainGameManager> ().MenuSceneStateChange ();
		MenuSceneManager._popupState = false;
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay ();
		
		_iTweenMove["position"] = new Vector3(800, 0, 0);
		_iTweenMove["oncomplete"] = "HelpSceneDestroy";
		iTween.MoveTo (gameObject, _iTweenMove);
	}
	
	void HelpSceneDestroy() {
		gameObject.SetActive (false);
	}

}
