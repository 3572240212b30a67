/*
 * Runs the Google sign-in popup: it asks for confirmation, then shows a looping loading gauge
 * while Social.localUser.Authenticate is pending. On success it stores the login through
 * MainGameManager and opens achievements or leaderboards on the screen given by
 * MainGameManager._loginScene and _loginSubState. On failure it returns to the question form.
 * _connectingState ties these steps together: it blocks the back key during a request and lets the
 * sleep loop advance the gauge.
 */
using UnityEngine;
using System.Collections;

public class GoogleLoginManager : MonoBehaviour {
	
	public Language defaultLanguage;

	public MainGameManager _gameManager;
	public MenuSceneManager _menuScene;
	public ResultSceneManager _resultScene;

	public GameObject _loginForm, _loadingForm;

	public UILabel _loginTitle;
	public UILabel _loginYes;
	public UILabel _loginNo;
	public UILabel _loadingText;

	public UISprite _loadingForeGage;

	private bool _connectingState = false;

	private float _gageValue;

	void Update () {
		// The back key is ignored while a request is pending, so the popup cannot be closed
		// mid-sign-in.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape) && _connectingState == false) {
			Button_Cancle ();
		}
	}

	public void GoogleLoginActive () {
		gameObject.SetActive (true);
		_loginForm.gameObject.SetActive (true);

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

		_loginTitle.text = LanguageManager.GetText ("GoogleText");
		_loginYes.text = LanguageManager.GetText ("Yes");
		_loginNo.text = LanguageManager.GetText ("No");
		_loadingText.text = LanguageManager.GetText ("GoogleLoad");
	}

	// 취소
	public void Button_Cancle () {
		GameObject.Find ("SoundController").GetComponent<SoundManager> ().SoundButtonPlay ();
		
		MenuSceneManager._popupState = false;
		ResultSceneManager._popupState = false;
		gameObject.SetActive (false);
	}

	// 확인
	public void Button_Ok () {
		GameObject.Find ("SoundController").GetComponent<SoundManager> ().SoundButtonPlay ();

		_loginForm.gameObject.SetActive (false);
		_loadingForm.gameObject.SetActive (true);

		_gageValue = 0;
		_loadingForeGage.fillAmount = 0;

		_connectingState = true;

		// Starts the gauge loop before authenticating, so the bar moves while waiting.
		StartCoroutine ("sleep", 0.05f);

		Social.localUser.Authenticate (delegate(bool success) {
			if (success) {
				MenuSceneManager._popupState = false;
				ResultSceneManager._popupState = false;
				_connectingState = false;
				StopCoroutine ("sleep");

				MainGameManager._googleLogin = true;
				_gameManager.setData ("_googleLogin", 1);
				_gameManager.saveData ();
				// 메인신
				if(MainGameManager._loginScene == 0){
					_menuScene.GoogleSignStateUpdate();

					if(MainGameManager._loginSubState == 0)
						_menuScene.Button_GoogleGame_Achievements();
					else if(MainGameManager._loginSubState == 1)
						_menuScene.Button_GoogleGame_Rank();
				} else if (MainGameManager._loginScene == 1) {
					// 게임 결과 화면  
					if(MainGameManager._loginSubState == 0)
						_resultScene.Button_GoogleGame_Achievements();
					else
						_resultScene.Button_GoogleGame_Rank();

				}

				gameObject.SetActive (false);

			} else {
				_connectingState = false;
				_loadingForm.gameObject.SetActive (false);
				_loginForm.gameObject.SetActive (true);

				MainGameManager._googleLogin = false;
			}
		});
	}

	IEnumerator sleep (float _time) {
		yield return new WaitForSeconds (_time);

		StopCoroutine ("sleep");

		if (_connectingState == true) {
			// Each 0.05 s pass adds 0.02, so the bar fills in about 51 passes (about 2.5 s) and
			// restarts from 0 once it exceeds 1.
			_gageValue += 0.02f;
			_loadingForeGage.fillAmount = _gageValue;
			if(_gageValue > 1) {
				_gageValue = 0;
			}
		}

		StartCoroutine ("sleep", 0.05f);
	}

}
