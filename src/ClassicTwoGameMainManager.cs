/*
 * Runs the entry and exit of a two-panel game screen and the tutorial gate before play.
 * ClassicTwoGameSceneActive resets both quiz panels, timers, hearts and score, sets the texts for
 * the current language and slides the panel in; the iTween callback ActiveAnimationComplete then
 * calls CountDownActive. While _tutorialScene is true, that starts TouchAnyKey, which after three
 * seconds shows the touch label and unlocks Button_Tutorial. The touch clears _tutorialScene and
 * calls CountDownActive again, which hides the tutorial and starts the countdown. RePlay reuses
 * that path, so once the tutorial has been touched through it goes straight to the countdown.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class ClassicTwoGameMainManager : MonoBehaviour
{
	public Language defaultLanguage;
	
	public GameCountdownController countDownController;
	
	public GameHeartController heartController;
	public ClassicTwoTimerLeftController leftTimerController;
	public ClassicTwoTimerRightController rightTimerController;
	
	public ClassicTwoQuizLeftController QuizLeftController;
	public ClassicTwoNewrightManager QuizRightController;
	
	public GameScoreBoardController scoreBoard;
	public MainGameManager gameManager;
	public DailyTrainingTimeManager trainingTime;

	public GameObject tutorialScene;
	public GameObject ModeScene;
	public GameObject TrainingScene;

	public UILabel _tutorial_Title;
	public UILabel _tutorial_Left;
	public UILabel _tutorial_Right;
	public GameObject _touchLabel;

	/// <summary>
	/// Static, so other classes can read them without a reference; this class only ever clears
	/// _gameStart, and the back key pauses only while it is true.
	/// </summary>
	public static bool _gameStart;
	public static bool _touchState;

	private bool _tutorialScene;
	private bool _tutorialTouch;
	
	private Hashtable _iTweenMove;
	
	private void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				// The back key pauses only during play; the flag is cleared before pausing so a
				// second press does nothing until the flag is set again.
				if(_gameStart == true)
				{
					_gameStart = false;
					
					GamePauseState();
				}
			}
		}
	}
	
	public void ClassicTwoGameSceneActive()
	{
		// Starts 800 units to the left so the tween to the origin slides the panel in.
		this.gameObject.GetComponent<Transform>().localPosition = new Vector3(-800.0f, 0.0f, 0.0f);

		MainGameManager._gamePlayState = true;
		
		_touchLabel.gameObject.SetActive(false);

		_tutorialScene = true;
		_tutorialTouch = false;

		// Kept in a field because MenuSceneLoad reuses it, changing only the target position and
		// the callback name.
		_iTweenMove = iTween.Hash(
			"position", Vector3.zero,
			"islocal", true,
			"speed", 2000.0f,
			"time", 0.15f,
			"delay", 0.0f,
			"easeType", iTween.EaseType.easeInOutExpo,
			"oncompletetarget", gameObject,
			"oncomplete", "ActiveAnimationComplete"
			);
		
		if(MainGameManager._trainingState == false)
		{
			ModeScene.gameObject.SetActive(true);
			TrainingScene.gameObject.SetActive(false);
		}
		else
		{
			ModeScene.gameObject.SetActive(false);
			TrainingScene.gameObject.SetActive(true);
		}

		init();

		// A language value outside these three leaves defaultLanguage at its current value and the
		// touch label text unchanged.
		switch(MainGameManager._languages)
		{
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
		
		LanguageManager.LoadLanguageFile(defaultLanguage);

		_tutorial_Title.text = LanguageManager.GetText("ModeClassicTwo");
		_tutorial_Left.text = LanguageManager.GetText("ClassicTwoTutoLeft");
		_tutorial_Right.text = LanguageManager.GetText("ClassicTwoTutoRight");
		
		tutorialScene.gameObject.SetActive(true);
		gameObject.SetActive(true);
		iTween.MoveTo(gameObject, _iTweenMove);
	}

	private void init()
	{
		_touchState = false;
		_gameStart = false;
		
		heartController.init();
		
		leftTimerController.init();
		rightTimerController.init();
		
		QuizLeftController.init();
		QuizRightController.init();
		
		scoreBoard.init();
	}
	
	public void GamePauseState()
	{
		_gameStart = false;
		gameManager.GamePause();
	}
	
	public void ActiveAnimationComplete()
	{
		gameManager.MenuSceneDestroy();
		
		CountDownActive();
	}
	
	private void CountDownActive()
	{
		// On the first pass the tutorial stays up and touches are ignored until TouchAnyKey sets
		// _tutorialTouch after three seconds.
		if(_tutorialScene == true)
		{
			StartCoroutine("TouchAnyKey", 3.0f);
			_tutorialScene = true;
			_tutorialTouch = false;
		}
		else
		{
			tutorialScene.gameObject.SetActive(false);
			
			countDownController.CountDownActive();
		}
	}
	
	public void RePlay()
	{
		MainGameManager._gamePlayState = true;
		
		_gameStart = false;

		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		init();
		
		CountDownActive();
	}
	
	private void GameMenu()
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
	
	/// <summary>
	/// Needs ClassicTwoGameSceneActive to have run first, since _iTweenMove is built there; slides
	/// the panel 800 units right, and then HideGamePannel deactivates it.
	/// </summary>
	public void MenuSceneLoad()
	{
		_iTweenMove["position"] = new Vector3(800.0f, 0.0f, 0.0f);
		_iTweenMove["oncomplete"] = "HideGamePannel";
		iTween.MoveTo(gameObject, _iTweenMove);
	}
	
	public void HideGamePannel()
	{
		gameObject.SetActive(false);
	}
	
	public void DestroyTutorial()
	{
		tutorialScene.gameObject.SetActive(false);
	}
	
	public void Button_Tutorial()
	{
		if(_tutorialTouch == false)	return;
		
		_touchLabel.gameObject.SetActive(false);
		_tutorialScene = false;
		
		CountDownActive();
	}

	IEnumerator TouchAnyKey(float time)
	{
		yield return new WaitForSeconds(time);

		StopCoroutine ("TouchAnyKey");

		_touchLabel.gameObject.SetActive(true);

		_tutorialTouch = true;
	}
}
