/*
 * Controls the rock-scissors-paper screen, on which a left and a right quiz run together.
 * GameSceneActive puts the panel at x 800, resets every sub-controller, shows the mode or training
 * panel, localizes the tutorial and touch prompt, and slides the panel in. When the tween ends,
 * ActiveAnimationComplete removes the menu and calls CountDownActive. On first entry, that waits 3
 * seconds and then enables the touch prompt. Button_Tutorial then clears the tutorial flag and
 * calls CountDownActive again, which starts the countdown. The static _gameStart, which the timer
 * controllers read, is only cleared in this class: on the back key, pause, menu, result and
 * replay.
 */
using UnityEngine;
using System.Collections;

public class SRPGameSceneManager : MonoBehaviour{

    public Language defaultLanguage;

    public GameCountdownController countDownController;
    public GameHeartController heartController;
    public SRPGameTimeLeftController leftTimerController;
    public SRPGameTimeRightController rightTimerController;
    public SRPGameLeftManager QuizLeftController;
    public SRPGameRightManager QuizRightController;
    public GameScoreBoardController scoreBoard;
    public MainGameManager gameManager;
    public DailyTrainingTimeManager trainingTime;

    public GameObject tutorialScene;
    public GameObject ModeScene;
    public GameObject TrainingScene;

    public UILabel _tutorial_Title;
    public UILabel _tutorial_Info;

    public GameObject _touchLabel;

    private bool _tutorialScene;
    private bool _tutorialTouch;

    /// <summary>
    /// This flag is static, so the timer controllers read it without a reference. Their clocks run
    /// only while it is true.
    /// </summary>
    public static bool _gameStart;

    private Hashtable _iTweenMove;

    private void Update()
    {
        if (Application.platform == RuntimePlatform.Android) {
            // On Android, Escape is the back key. Clearing the flag first means a second press
            // does nothing until the flag is set again.
            if (Input.GetKeyDown(KeyCode.Escape) && _gameStart) {
                _gameStart = false;
                GamePauseState();
            }
        }
    }

    public void GameSceneActive()
    {
        gameObject.GetComponent<Transform>().localPosition = new Vector3(800, 0, 0);
        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = true;
        _tutorialTouch = false;

        MainGameManager._gamePlayState = true;

        _iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true, "speed", 2000f, "time", 0.15f,
                                  "delay", 0.0f, "easeType", iTween.EaseType.easeInOutExpo
                                  , "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationComplete");

        // Exactly one of the two panels is active, chosen by training mode.
        ModeScene.gameObject.SetActive(!MainGameManager._trainingState);
        TrainingScene.gameObject.SetActive(MainGameManager._trainingState);

        // Resets the hearts, both timers, both quiz managers and the score board before the panel
        // is shown.
        init();

        switch (MainGameManager._languages) {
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

        LanguageManager.LoadLanguageFile (defaultLanguage);
        _tutorial_Title.text = LanguageManager.GetText ("ModeCon");
        _tutorial_Info.text = LanguageManager.GetText ("ConTutoInfo");
        tutorialScene.gameObject.SetActive (true);
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, _iTweenMove);
    }

    void init()
    {
        heartController.init();
        leftTimerController.init();
        rightTimerController.init();
        QuizLeftController.init();
        QuizRightController.init();
        scoreBoard.init();
    }

    public void ActiveAnimationComplete(){
        gameManager.MenuSceneDestroy ();
        CountDownActive();
    }

    void CountDownActive(){
        if (_tutorialScene)
        {
            // The coroutine is started by name so TouchAnyKey can stop itself by name. The flags
            // keep the tutorial showing and touch locked until the 3 seconds pass.
            StartCoroutine ("TouchAnyKey", 3f);
            _tutorialScene = true;
            _tutorialTouch = false;
        } 
        else
        {
            tutorialScene.gameObject.SetActive(false);
            countDownController.CountDownActive();
        }
    }

    /// <summary>
    /// Skips the slide-in. Once Button_Tutorial has cleared _tutorialScene, this goes straight to
    /// the countdown.
    /// </summary>
    public void RePlay(){
        MainGameManager._gamePlayState = true;
        _gameStart = false;
        GameObject.Find ("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        init();
        CountDownActive ();
    }

    void GameMenu(){
        _gameStart = false;
        GameObject.Find ("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        GameObject.Find ("GameManager").GetComponent<MainGameManager> ().GamePause ();
    }

    public void GameResultSceneActive(){
        _gameStart = false;
        GameObject.Find ("GameManager").GetComponent<MainGameManager>().ResultSceneStateChange();
    }

    public void GamePauseState(){
        _gameStart = false;
        GameObject.Find ("GameManager").GetComponent<MainGameManager> ().GamePause ();
    }

    /// <summary>
    /// Reuses the hash from GameSceneActive, sending the panel back to x 800 and then calling
    /// HideGamePannel by name.
    /// </summary>
    public void MenuSceneLoad(){
        _iTweenMove["position"] = new Vector3 (800, 0, 0);
        _iTweenMove["oncomplete"] = "HideGamePannel";
        iTween.MoveTo (gameObject, _iTweenMove);
    }

    public void HideGamePannel(){
        gameObject.SetActive(false);
    }

    public void DestroyTutorial(){
        tutorialScene.gameObject.SetActive(false);
    }

    public void Button_Tutorial(){
        // Ignored until TouchAnyKey has finished its wait.
        if (!_tutorialTouch)
            return;

        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = false;
        CountDownActive();
    }

    IEnumerator TouchAnyKey(float time) {
        yield return new WaitForSeconds(time);
        StopCoroutine ("TouchAnyKey");
        _touchLabel.gameObject.SetActive(true);
        _tutorialTouch = true;
    }
}
