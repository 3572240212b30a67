/*
 * Drives the colour game scene that holds the left and right quiz managers and their timers.
 * ColorGameSceneActive resets every sub-controller, localizes the labels and slides the panel in
 * from x = -800. When the slide ends, ActiveAnimationComplete removes the menu scene and starts
 * either the tutorial wait or the countdown. The static _gameStart flag gates both timers and the
 * Android back-key check, and the pause, result and replay paths clear it. MenuSceneLoad reuses
 * the tween table built on activation, so activation must come first.
 */
using UnityEngine;
using System.Collections;

public class ColorGameSceneManager : MonoBehaviour
{
	public Language defaultLanguage;
	
	public GameCountdownController countDownController;
	public GameHeartController heartController;
	public ColorGameTimerLeftController leftTimerController;
	public ColorGameTimerRightController rightTimerController;
	
	public ColorGameLeftManager QuizLeftController;
	public ColorGameRightManager QuizRightController;
	
	public GameScoreBoardController scoreBoard;
	public MainGameManager gameManager;
	public DailyTrainingTimeManager trainingTime;

	public GameObject tutorialScene;
	public GameObject ModeScene;
	public GameObject TrainingScene;
	public UILabel _tutorial_Title;
	public UILabel _tutorial_Left;
	public UILabel _tutorial_Right;	
	
	/// <summary>
	/// Read by both timer controllers, which count only while it is true.
	/// </summary>
	public static bool _gameStart = false;
	public static bool _touchState = false;

	/// <summary>
	/// True until the tutorial is dismissed and reset only in ColorGameSceneActive, so RePlay goes
	/// straight to the countdown.
	/// </summary>
	bool _tutorialScene = true;
	/// <summary>
	/// Set after the three-second wait; it gates Button_Tutorial so earlier touches are ignored.
	/// </summary>
	bool _tutorialTouch = false;
	public GameObject _touchLabel;
	
	Hashtable _iTweenMove;
	
	void Update() {
		if(Application.platform == RuntimePlatform.Android)
		{
			// Clearing _gameStart before pausing stops the timers and keeps a second press from
			// pausing again.
			if(Input.GetKeyDown(KeyCode.Escape) && _gameStart == true) {
				_gameStart = false;
				GamePauseState();
			}
		}
	}
	
	public void ColorGameSceneActive() {
		gameObject.GetComponent<Transform>().localPosition = new Vector3(-800, 0, 0);
		MainGameManager._gamePlayState = true;
		_touchLabel.gameObject.SetActive(false);

		_tutorialScene = true;
		_tutorialTouch = false;
		// Built on each activation: it slides to the local origin and calls
		// ActiveAnimationComplete on this object. MenuSceneLoad later edits the same table.
		_iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true,  "speed", 2000f, "time", 0.15f, "delay", 0f, "easeType", iTween.EaseType.easeInOutExpo, "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationComplete");
		ModeScene.gameObject.SetActive(!MainGameManager._trainingState);
		TrainingScene.gameObject.SetActive(MainGameManager._trainingState);
		init();

		switch(MainGameManager._languages) {
		case (int)MainGameManager.Languages.Korean:
			defaultLanguage = Language.Korean;
			_touchLabel.GetComponent<UILabel>().text = "화면을 터치하면 게임이 시작됩니다.";
			break;
		case (int)MainGameManager.Languages.English:
			defaultLanguage = Language.English;
			_touchLabel.GetComponent<UILabel>().text = "Touch the Screen to Start.";
			break;
		case (int)MainGameManager.Languages.Spanish:
			defaultLanguage = Language.Español;
			_touchLabel.GetComponent<UILabel>().text = "Toca la pantalla para Iniciar";
			break;
		}

		// The language file must load before GetText, so the tutorial labels come out in the
		// chosen language.
		LanguageManager.LoadLanguageFile(defaultLanguage);
		_tutorial_Title.text = LanguageManager.GetText("ModeColor");
		_tutorial_Left.text = LanguageManager.GetText("ColorTutoLeft");
		_tutorial_Right.text = LanguageManager.GetText("ColorTutoRight");
		
		tutorialScene.gameObject.SetActive(true);
		gameObject.SetActive(true);	
		iTween.MoveTo(gameObject, _iTweenMove);
	}
	
	void init()
	{
		_touchState = false;
		heartController.init();
		leftTimerController.init();
		rightTimerController.init();
		QuizLeftController.init();
		QuizRightController.init();
		scoreBoard.init();
	}
	
	public void ActiveAnimationComplete() {
		gameManager.MenuSceneDestroy();
		CountDownActive();
	}	
	
	void CountDownActive() {
		if(_tutorialScene) {
			// Started by name so it can also be stopped by name.
			StartCoroutine("TouchAnyKey", 3f);
			_tutorialScene = true;
			_tutorialTouch = false;
		} else {
			tutorialScene.gameObject.SetActive(false);
			countDownController.CountDownActive();
		}
	}
	
	IEnumerator TouchAnyKey(float time) {
		yield return new WaitForSeconds(time);
		StopCoroutine("TouchAnyKey");
		_touchLabel.gameObject.SetActive(true);
		_tutorialTouch = true;
	}
	
	public void RePlay()
	{
		MainGameManager._gamePlayState = true;
		_gameStart = false;
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		// Hearts, timers, quizzes and score are reset before the countdown restarts.
		init();
		CountDownActive();
	}
	
	void GameMenu()
	{
		_gameStart = false;
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
	}
	
	public void GameResultSceneActive()
	{
		_gameStart = false;
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ResultSceneStateChange();
	}
	
	public void GamePauseState() {
		_gameStart = false;
		GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
	}
	
	public void MenuSceneLoad() {
		// Edits the stored table so the exit slide goes to x = 800 and hides the panel when done.
		_iTweenMove["position"] = new Vector3(800, 0, 0);
		_iTweenMove["oncomplete"] = "HideGamePannel";
		iTween.MoveTo(gameObject, _iTweenMove);
	}
	
	public void HideGamePannel() {
		gameObject.SetActive(false);
	}

	public void DestroyTutorial()
	{
		tutorialScene.gameObject.SetActive(false);
	}

	public void Button_Tutorial()
	{
		if(!_tutorialTouch)
			return;
		_touchLabel.gameObject.SetActive(false);
		_tutorialScene = false;
		CountDownActive();
	}
}
