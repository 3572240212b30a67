/*
 * Drives the game panel's lifecycle: it slides the panel in with iTween, resets the heart, timer,
 * quiz and score controllers, shows the localized tutorial, and then starts the countdown. On the
 * first entry it waits 3 s before showing a touch prompt, and only a touch after that moves on to
 * the countdown; once the tutorial is passed, replays go straight to the countdown. The static
 * _gameStart flag gates the timers' Update ticks, and this class clears it on pause, menu and
 * result. Leaving slides the panel out by reusing the same tween settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSceneManager : MonoBehaviour
{
    public Language defaultLanguage = Language.Korean;
    public GameCountdownController countDownController;
    public GameHeartController heartController;
    public GameTimerLeftController leftTimerController;
    public GameTimerRightController rightTimerController;
    public GameQuizLeftController QuizLeftController;
    public GameQuizRightController QuizRightController;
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

    public static bool _gameStart = false;
    public static bool _touchState = false;

    bool _tutorialScene;
    bool _tutorialTouch;

    Hashtable _iTweenMove;

    void Update()
    {
        // Only on Android, and only while a game runs, the Escape key pauses; clearing _gameStart
        // first stops the timers and makes a repeated press do nothing.
        if(Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape) && _gameStart)
            {
                _gameStart = false;
                GamePauseState();
            }
        }
    }

    public void GameSceneActive()
    {
        // The panel starts 800 units to the left so the tween below slides it to the local origin;
        // when it finishes, iTween calls ActiveAnimationComplete on this object by name.
        gameObject.GetComponent<Transform>().localPosition = new Vector3(-800, 0, 0);

        MainGameManager._gamePlayState = true;
        
        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = true;
        _tutorialTouch = false;

        _iTweenMove = iTween.Hash
        (
             "position", Vector3.zero,
             "islocal", true,
             "speed", 2000f,
             "time", 0.15f,
             "delay", 0f
             , "easeType", iTween.EaseType.easeInOutExpo
             , "oncompletetarget", gameObject
             , "oncomplete", "ActiveAnimationComplete"
            );

        ModeScene.gameObject.SetActive(!MainGameManager._trainingState);
        TrainingScene.gameObject.SetActive(MainGameManager._trainingState);

        init();

        // If _languages matches none of the three cases, defaultLanguage keeps its previous value
        // and the touch label keeps its old text.
        switch (MainGameManager._languages)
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

        _tutorial_Title.text = LanguageManager.GetText("ModeClassic");
        _tutorial_Left.text = LanguageManager.GetText("ClassicTutoLeft");
        _tutorial_Right.text = LanguageManager.GetText("ClassicTutoRight");

        tutorialScene.gameObject.SetActive(true);
        
        gameObject.SetActive(true);

        iTween.MoveTo(gameObject, _iTweenMove);
    }

    private void init()
    {
        _touchState = false;
        heartController.init();
        leftTimerController.init();
        rightTimerController.init();
        QuizLeftController.init();
        QuizRightController.init();
        scoreBoard.init();
    }

    public void ActiveAnimationComplete()
    {
        gameManager.MenuSceneDestroy();
        CountDownActive();
    }

    void CountDownActive()
    {
        // While _tutorialScene is true, TouchAnyKey arms the prompt after 3 s. Button_Tutorial
        // then clears the flag and calls back here, and this call hides the tutorial and starts
        // the countdown. RePlay reaches the else branch once the tutorial has been passed.
        if (_tutorialScene)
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
    
    public void GamePauseState()
    {
        _gameStart = false;
        GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
    }

    /// <summary>
    /// Reuses the hash built in GameSceneActive, which must have run first, retargeting it to 800
    /// on the right with HideGamePannel as the callback. GameSceneActive rebuilds the hash, so
    /// these edits do not carry into the next entry.
    /// </summary>
    public void MenuSceneLoad()
    {
        _iTweenMove["position"] = new Vector3(800, 0, 0);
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
        // Touches made before TouchAnyKey has finished are ignored.
        if (!_tutorialTouch)
            return;

        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = false;
        CountDownActive();
    }
    
    IEnumerator TouchAnyKey(float time)
    {
        yield return new WaitForSeconds(time);

        StopCoroutine("TouchAnyKey");

        _touchLabel.gameObject.SetActive(true);
        _tutorialTouch = true;
    }
}
