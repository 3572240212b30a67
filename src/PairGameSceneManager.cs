/*
 * Runs a timed card-pair memory game. Each pair value is placed on two cards, the cards are
 * shuffled and laid out in two rows, and each card tap reaches getNextNumber. That method either
 * opens a first card or compares the second card with it, then scores the match or hands both
 * cards to ErrorCard after a delay. PairGameSceneActive resets state, builds the first board and
 * slides the panel in, and the tween callback then drives CountDownActive through the tutorial and
 * a short preview of all cards. Clearing a board starts newGameSetting, which adds time, raises
 * _memoryCount and builds the next board, while Update drains the timer outside training mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PairGameSceneManager : MonoBehaviour
{
    /// <summary>
    /// Counts the boards cleared since init. nextMemoryGameSetting picks the board size from it: 0
    /// to 5 give 6 cards, 6 to 10 give 8, 11 to 15 give 10, and 16 or more give 12.
    /// </summary>
    private int _memoryCount;
    public int _gameScore;
    /// <summary>
    /// Counts matches in a row since the last mismatch. It is raised before being added to the
    /// score, so the first match of a streak is worth 2.
    /// </summary>
    private int _comboCount;
    private float _flipTime;
    private int _nextNumber;
    private bool _touchState;
    /// <summary>
    /// Number of cards on the current board, set only by nextMemoryGameSetting. Loops over
    /// ButtonCard use it to skip the unused tail of the 12 slots.
    /// </summary>
    private int MAXCOUNT;
    /// <summary>
    /// Static, so every instance shares it. It is cleared on time over, pause and menu, and set by
    /// any card tap or by NewGameView.
    /// </summary>
    public static bool _gameStart;
    /// <summary>
    /// True from board build until the first tap or the end of the preview. While it is true, the
    /// first tap hides every other card and cancels NewGameView.
    /// </summary>
    public static bool _countState = true;


    /// <summary>
    /// Move-tween settings built in PairGameSceneActive. MenuSceneLoad overwrites the position and
    /// callback in place, so they stay changed until PairGameSceneActive runs again.
    /// </summary>
    private Hashtable _iTweenMove;
    /// <summary>
    /// Shake settings. QuizIncorrect sets the amount to 15 on each mismatch and
    /// ShakeAnimationComplete sets it back to zero.
    /// </summary>
    private Hashtable _itweenShake;


    public Language defaultLanguage;

    /// <summary>
    /// Seconds left in the game. Update counts it down and newGameSetting refills it, never above
    /// MAXTIME.
    /// </summary>
    private float _gameTime = 30f;
    
    private float _feverTime = 1f;
    private float MAXTIME = 30f;
    private bool _tutorialState = true;
    public MainGameManager gameManager;
    public GameCountdownController countDownController;

    public GameObject _timeOverScene;
    public GameObject _cardPrefab;
    public UISprite _gageTime;
    public UILabel _scoreLabel;

    public PauseSceneManager _pauseScene;

    public GameObject tutorialScene;
    public UILabel _tutorial_Title;
    public UILabel _tutorial_Info;
    public UILabel _trainingScore;
    
    public GameObject ModeScene;
    public GameObject TrainingScene;

    public GameObject _touchLabel;
    
    public QuizRightResult _resultRight;

    private bool _tutorialScene;
    private bool _tutorialTouch;

    /// <summary>
    /// Card objects by board index; only the first MAXCOUNT entries belong to the current board.
    /// </summary>
    private GameObject[] ButtonCard = new GameObject[12];

    /// <summary>
    /// Board indices of the first and second card of the pair being opened.
    /// </summary>
    private int _firstIndex, _secondIndex;
    /// <summary>
    /// Pair value of each card; two cards match when their values are equal.
    /// </summary>
    private int[] suffleArray = new int[12];
    /// <summary>
    /// Card indices of each opened pair. Pair slot k keeps its first card at 2k and its second at
    /// 2k+1, where its coroutine reads them back.
    /// </summary>
    private int[] _openStep = new int[12];
    /// <summary>
    /// True while one card of a pair is open, so the next tap counts as the second card.
    /// </summary>
    private bool cardOpenState;
    /// <summary>
    /// Pair slot (1 to 6) that the card being opened belongs to.
    /// </summary>
    private int openCount;
    /// <summary>
    /// Each flag marks its pair slot as in use. A matched pair keeps its flag until the next board;
    /// a mismatched pair's flag is cleared by its coroutine after the delay.
    /// </summary>
    private bool _firstTouch, _secondTouch, _thirdTouch, _fourthTouch, _fifthTouch, _sixthTouch;

    /// <summary>
    /// Local x, y of each card on a 12-card board. Even indices sit in the top row (y 30) and odd
    /// ones in the bottom row (y -140).
    /// </summary>
    private float[,] _cardPosition_12 = new float[12, 2] { 
        { -320, 30 },  { -320, -140 }, // 2개
        { -190, 30 }, { -190, -140 }, // 2개
        { -60, 30}, { -60, -140}, // 2개
        { 70, 30}, { 70, -140}, // 2개
        { 200, 30 }, { 200, -140 }, // 2개
        { 330, 30}, { 330, -140}}; // 2개

    /// <summary>
    /// Same two-row layout for 10 cards, in five columns 155 apart.
    /// </summary>
    private float[,] _cardPosition_10 = new float[10, 2] {
        { -310, 30 },  { -310, -140 }, // 2개
        { -155, 30 }, { -155, -140 }, // 2개
        { 0, 30 }, { 0, -140 }, // 2개
        { 155, 30 }, { 155, -140 }, // 2개
        { 310, 30 }, { 310, -140 } }; // 2개

    private float[,] _cardPosition_8 = new float[8, 2] {
        { -300, 30 },  { -300, -140 }, // 2개
        { -100, 30 }, { -100, -140 }, // 2개
        { 100, 30 }, { 100, -140 }, // 2개
        { 300, 30 }, { 300, -140 } }; // 2개

    private float[,] _cardPosition_6 = new float[6, 2] {
        { -200, 30 },  { -200, -140 }, // 2개
        { 0, 30 }, { 0, -140 }, // 2개
        { 200, 30 }, { 200, -140 } }; // 2개

    private int initCardIndex;

    /// <summary>
    /// Raised on a match only when no mismatch came since the previous match.
    /// </summary>
    private float _answerCount;
    private int _incorrectCount;
    private int _timerChecker;
    private float[] _answerTime = new float[300];
    private float _answerTimeCheck;
    private int _matchCount;

    /// <summary>
    /// Does nothing unless _gameStart is set. In training mode the timer and score label are not
    /// updated here.
    /// </summary>
    void Update()
    {
        if(_gameStart)
        {
            // The Android back key pauses the game.
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                _gameStart = false;
                GamePauseState();
            }
            if(!MainGameManager._trainingState)
            {
                _scoreLabel.text = "" + _gameScore;

                _gameTime -= Time.deltaTime;

                // Reduces to _gameTime / MAXTIME, so 15 of 30 seconds left gives 0.5.
                _gageTime.fillAmount = (MAXTIME - (MAXTIME - _gameTime)) / MAXTIME;


                // Clearing _gameStart stops this branch from running again, so the time-over
                // coroutine starts only once.
                if (_gameTime <= 0f)
                {
                    _gameStart = false;
                    _timeOverScene.gameObject.SetActive(true);
                    StartCoroutine("TimeOver", 1.5f);
                }
            }
        }
    }


    /// <summary>
    /// Puts the panel 480 below its resting place, resets the tutorial and play flags, sets labels
    /// from the chosen language, builds the first board and tweens the panel up.
    /// ActiveAnimationComplete carries on once the move ends.
    /// </summary>
    public void PairGameSceneActive()
    {
        gameObject.GetComponent<Transform>().localPosition = new Vector3(0, -480, 0);
        MainGameManager._gamePlayState = true;
        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = true;
        _tutorialTouch = false;
        _gameStart = false;
        _touchState = false;
        _tutorialState = true;
        tutorialScene.gameObject.SetActive(true);
        gameObject.SetActive(true);
        
        
        // For a language not listed, defaultLanguage keeps its inspector value and the touch label
        // keeps its text.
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

        
        _trainingScore.text = "0";
        LanguageManager.LoadLanguageFile(defaultLanguage);
        _tutorial_Title.text = LanguageManager.GetText("ModePair");
        _tutorial_Info.text = LanguageManager.GetText("PairTutoInfo");
        
        // Training mode shows the training panel in place of the mode panel.
        ModeScene.gameObject.SetActive(!MainGameManager._trainingState);
        TrainingScene.gameObject.SetActive(MainGameManager._trainingState);
        
        
        // init runs first because it resets _memoryCount, the timer and the score. This makes
        // nextMemoryGameSetting build the 6-card board.
        init();
        nextMemoryGameSetting();
        // Both hashtables are rebuilt on every activation, which undoes the changes made by
        // MenuSceneLoad.
        _itweenShake = iTween.Hash("amount", Vector3.zero, "time", 0.15f, "islocal", true, "ignoretimescale", true, "oncompletetarget", gameObject,
                "oncomplete", "ShakeAnimationComplete");

        _iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true, "speed", 2000.0f, "time", 0.15f, "delay", 0.0f, "easeType", iTween.EaseType.easeInOutExpo,
                                  "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationComplete");

        iTween.MoveTo(gameObject, _iTweenMove);
    }

    /// <summary>
    /// 같은 카드 맞추기 테스트.
    /// </summary>
    /// <returns></returns>
    public bool getNextNumber(int _value)
    {
        // Handles one card tap by board index. It returns true when the card is opened as a first
        // card or completes a match, and false on a mismatch. Every tap also sets _gameStart, so
        // tapping during the preview starts play early.
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        _gameStart = true;
        // First tap of a board. It calls ErrorCard on every card except the tapped one and cancels
        // the pending NewGameView.
        if(_countState)
        {
            _countState = false;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                if (i != _value)
                {
		            ButtonCard[i].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
                }
            }
            StopCoroutine("NewGameView");
        }
        bool _isAnswer = false;


        // 카드 열기
        // 카드가 닫혀있을 경우
        if (cardOpenState == false)
        {
            cardOpenState = true;
            _firstIndex = _value;
            // 해당 카드를 오픈한다.
            _isAnswer = true;

            // Takes the lowest free pair slot. For example, with slot 1 matched and slot 2 still
            // waiting on its coroutine, the new pair takes slot 3.
            if (_firstTouch == false)
            {
                openCount = 1;
                _firstTouch = true;
                _openStep[0] = _value;

            }
            else if (_secondTouch == false)
            {
                openCount = 2;
                _secondTouch = true;
                _openStep[2] = _value;
            }
            else if (_thirdTouch == false)
            {
                openCount = 3;
                _thirdTouch = true;
                _openStep[4] = _value;
            }
            else if (_fourthTouch == false)
            {
                openCount = 4;
                _fourthTouch = true;
                _openStep[6] = _value;
            }
            else if (_fifthTouch == false)
            {
                openCount = 5;
                _fifthTouch = true;
                _openStep[8] = _value;
            }
            else if (_sixthTouch == false)
            {
                openCount = 6;
                _sixthTouch = true;
                _openStep[10] = _value;
            }
        }
        // 카드 두개 중 한개가 이미 오픈되어 있을 경우
        else
        {
            // 두 번째 카드를 오픈
            _secondIndex = _value;
            // The second card goes into the odd index of the slot that the first card chose.
            if (openCount == 1)
            {
                _openStep[1] = _value;
            }
            else if (openCount == 2)
            {
                _openStep[3] = _value;
            }
            else if (openCount == 3)
            {
                _openStep[5] = _value;
            }
            else if (openCount == 4)
            {
                _openStep[7] = _value;
            }
            else if (openCount == 5)
            {
                _openStep[9] = _value;
            }
            else if (openCount == 6)
            {
                _openStep[11] = _value;
            }

            // 두 개의 카드가 같은지 비교한다.
            if (suffleArray[_firstIndex] == suffleArray[_secondIndex])
            {
                QuizAnswerComplete();
                _isAnswer = true;
            }
            // 두 개의 카드가 다를 때..
            else
            {
                QuizIncorrect();
            }
        }
        return _isAnswer;
    }

    /// <summary>
    /// Shakes the panel, ends the combo and frees the open state at once. After 0.5 seconds the
    /// coroutine for the current slot handles both cards. The coroutine names are strings and must
    /// match the method names exactly, including FouthCardInit.
    /// </summary>
    void QuizIncorrect()
    {
        //오답일 때 소리 들리게.
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
        // Set again on each mismatch because ShakeAnimationComplete sets the amount back to zero.
        _itweenShake["amount"] = new Vector3(15, 15, 15);
        iTween.ShakePosition(gameObject, _itweenShake);
        
        _comboCount = 0;
        _incorrectCount++;
        cardOpenState = false;
        if (_firstTouch == true && openCount == 1)
        {
            initCardIndex = 0;
            StartCoroutine("FirstCardInit", 0.5f);
        }
        else if (_secondTouch == true && openCount == 2)
        {
            initCardIndex = 1;
            StartCoroutine("SecondCardInit", 0.5f);
        }
        else if (_thirdTouch == true && openCount == 3)
        {
           initCardIndex = 2;
           StartCoroutine("ThirdCardInit", 0.5f);
        }
        else if (_fourthTouch == true && openCount == 4)
        {
           initCardIndex = 3;
           StartCoroutine("FouthCardInit", 0.5f);
        }
        else if (_fifthTouch == true && openCount == 5)
        {
           initCardIndex = 4;
           StartCoroutine("FifthCardInit", 0.5f);
        }
        else if (_sixthTouch == true && openCount == 6)
        {
           initCardIndex = 5;
           StartCoroutine("SixthCardInit", 0.5f);
        }
    }

    // 문제 정답 일 때
    void QuizAnswerComplete()
    {
        //점수 보상
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();

        // Counts the match. _answerCount only grows when no mismatch came since the last match;
        // otherwise the mismatch tally is just cleared.
        _matchCount++;
        if (_incorrectCount == 0)
        {
            _answerCount++;
        }
        else
        {
           _incorrectCount = 0;
        }
                
        _comboCount++;


        // Last pair of the board, which scores combo + 10 instead of 1 + combo. On 6 cards, three
        // matches in a row give 2 + 3 + 13 = 18, and newGameSetting builds the next board after
        // 0.5 seconds.
        if (_matchCount == MAXCOUNT / 2)
        {
            _timerChecker++;
            _answerTimeCheck = 0;
            cardOpenState = false;
            _gameScore += _comboCount + 10;
            StartCoroutine("newGameSetting", 0.5f);
            _resultRight.RightResultActive(true, false);
        }
        else
        {

            cardOpenState = false;
            _gameScore += 1 + _comboCount;
        }

        _scoreLabel.text = "" + _gameScore;
    }


    public int get_totalScore()
    {
        return _gameScore;
    }

    /// <summary>
    /// 게임 시작시 필요한 데이터 초기화.
    /// </summary>
    void init()
    {
        // Resets timer, score and combo for a new game. The card values set here are replaced by
        // nextMemoryGameSetting.
        _countState = true;
        _gageTime.fillAmount = 1f;
        _memoryCount = 0;
        _gameTime = MAXTIME;
        _gameScore = 0;
        _comboCount = 0;
        _nextNumber = 0;

        _scoreLabel.text = "" + _gameScore;
        
        for (int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
            suffleArray[i] = i;
        }
    }

    /// <summary>
    /// 기억력 게임에 필요한 데이터 초기화
    /// </summary>
    void nextMemoryGameSetting()
    {
       // Builds a board. It frees all pair slots, destroys the previous cards, creates MAXCOUNT
       // cards sized by _memoryCount, gives them pair values, shuffles them and passes each card
       // its index and value.
       _countState = true;
        // 카드 열기 초기화
        // 카드를 섞기 위해 필요한 변수 초기화
        cardOpenState = false;
        _firstTouch = false;
        _secondTouch = false;
        _thirdTouch = false;
        _fourthTouch = false;
        _fifthTouch = false;
        _sixthTouch = false;
        _matchCount = 0;
        openCount = 0;
        
        _answerCount = 0;
        _incorrectCount = 0;
        _answerTimeCheck = 0;
        _timerChecker = 0;

        for(int i = 0; i < MAXCOUNT; i++)
        {
            Destroy(ButtonCard[i]);
        }

        // 만약 기억력이 5까지 향상되었으면 MAXCOUNT를 6으로 한다.
        if (_memoryCount <= 5)
        {           
            MAXCOUNT = 6;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                ButtonCard[i] = PrefabCreate(ButtonCard[i], _cardPrefab, gameObject, new Vector3(_cardPosition_6[i, 0], _cardPosition_6[i, 1], 0));
                // Pair values come from i / 2, so 6 cards get 0, 0, 1, 1, 2, 2 before shuffling.
                suffleArray[i] = i / 2;
            }
        }
        // 임시로 기억력이 10까지 향상되었으면 MAXCOUNT를 8으로 한다.
        else if (_memoryCount <= 10)
        {
            MAXCOUNT = 8;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                ButtonCard[i] = PrefabCreate(ButtonCard[i], _cardPrefab, gameObject, new Vector3(_cardPosition_8[i, 0], _cardPosition_8[i, 1], 0));
                suffleArray[i] = i / 2;
            }
        }
        else if (_memoryCount <= 15)
        {
            MAXCOUNT = 10;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                ButtonCard[i] = PrefabCreate(ButtonCard[i], _cardPrefab, gameObject, new Vector3(_cardPosition_10[i, 0], _cardPosition_10[i, 1], 0));
                suffleArray[i] = i / 2;
            }
        }
        else
        {
            MAXCOUNT = 12;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                ButtonCard[i] = PrefabCreate(ButtonCard[i], _cardPrefab, gameObject, new Vector3(_cardPosition_12[i, 0], _cardPosition_12[i, 1], 0));
                suffleArray[i] = i / 2;
            }
        }


        // 카드 쌍을 섞는다.
        for (int i = 0; i < MAXCOUNT; i++)
        {
            // j is drawn evenly between i and MAXCOUNT - 1, so each swap draws only from the part
            // not yet fixed.
            int j = i + Utils.getRandomInt(0, MAXCOUNT - i);
            int temp = suffleArray[i];
            suffleArray[i] = suffleArray[j];
            suffleArray[j] = temp;
        }

        // Each card receives its board index and its shuffled pair value.
        for (int i = 0; i < MAXCOUNT; i++)
        {
            ButtonCard[i].gameObject.GetComponent<PairCardButtonController>().CardSetting(i, suffleArray[i]);
        }
    }


    /// <summary>
    /// iTween calls this when the slide-in ends. It removes the menu scene and moves on to the
    /// tutorial or preview step.
    /// </summary>
    void ActiveAnimationComplete()
    {
        gameManager.MenuSceneDestroy();
        tutorialScene.gameObject.SetActive(true);
        CountDownActive();
    }

    /// <summary>
    /// On the first showing, it waits 3 seconds before TouchAnyKey allows the tutorial tap. Once
    /// Button_Tutorial has cleared _tutorialScene, it hides the tutorial and starts the card
    /// preview after 0.5 seconds.
    /// </summary>
    void CountDownActive()
    {
        if(_tutorialScene)
        {
            StartCoroutine("TouchAnyKey", 3f);
            _tutorialScene = true;
            _tutorialTouch = false;
        }
        else
        {
            tutorialScene.gameObject.SetActive(false);
            _gameStart = false;
            StartCoroutine("GameCardView", 0.5f);
        }
    }

    /// <summary>
    /// Returns a new instance of _prefab under _parent at _position, with the parent's local scale.
    /// The passed _gObject is only overwritten, so callers must store the returned object.
    /// </summary>
    GameObject PrefabCreate(GameObject _gObject, GameObject _prefab, GameObject _parent, Vector3 _position)
    {
        _gObject = (GameObject)Instantiate(_prefab);
        _gObject.transform.parent = _parent.transform;
        _gObject.transform.localScale = _parent.transform.localScale;
        _gObject.transform.localPosition = _position;
        return _gObject;
    }
    #region [+] ItweenCallBack
    void ShakeAnimationComplete()
    {
        _itweenShake["amount"] = Vector3.zero;
    }

    #endregion
    #region [+] 버튼 동작
    /// <summary>
    /// 다시 시작 하기.
    /// </summary>
    public void RePlay()
    {
        // Restarts with a fresh game. _tutorialScene is not reset here, so once the tutorial has
        // been passed, CountDownActive goes straight to the card preview.
        MainGameManager._gamePlayState = true;
        _tutorialState = false;
        _gameStart = false;
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        init();
        for(int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
        }
        nextMemoryGameSetting();
        CountDownActive();
    }
    public void GameMenu()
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
    /// 게임 화면 내림.
    /// </summary>
    public void MenuSceneLoad()
    {
        // Reuses the move hashtable to slide the panel back down to -480 and call HideGamePannel
        // when done.
        _iTweenMove["position"] = new Vector3(0f, -480, 0);
        _iTweenMove["oncomplete"] = "HideGamePannel";
        iTween.MoveTo(gameObject, _iTweenMove);
    }


    public void HideGamePannel()
    {   
        // Destroys all 12 slots rather than MAXCOUNT, so cards from a larger earlier board are
        // removed as well.
        for (int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
        }
        
        gameObject.SetActive(false);
    }
    #endregion

    #region [+] Coroutine
    /// <summary>
    /// 카드 뒤집기 후 다음 다른 카드로 넘김., time은 초단위수로 0.5초 0.3초의 단위를 표시함.
    /// </summary>
    /// <returns></returns>
    IEnumerator newGameSetting(float time)
    {
        // Runs after a board is cleared. With 20 seconds left the time becomes 21.5, while 29
        // would become 30.5 and is cut back to 30.
        yield return new WaitForSeconds(time);

        StopCoroutine("newGameSetting");
        // memoryCount를 증가시킨다.
        _memoryCount++;
        // 진행할 때마다 시간 1.5초 추가.
        _gameTime += 1.5f;
        // 최대 30초 이상 추가 안됨.
        if (_gameTime >= MAXTIME)
        {
            _gameTime = MAXTIME;
        }
        _gageTime.fillAmount = (MAXTIME - (MAXTIME - _gameTime)) / MAXTIME;


        // 다음 게임 설정
        _nextNumber = 0;
        for (int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
        }
        nextMemoryGameSetting();

        CountDownActive();
    }

    /// <summary>
    /// Hides the tutorial and runs CountDownActive. While _tutorialScene is still true, that only
    /// restarts the touch wait.
    /// </summary>
    public void DestroyTutorial()
    {
        tutorialScene.gameObject.SetActive(false);
        CountDownActive();
    }
    IEnumerator tutorialDestroy(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("tutorialDestroy");
        DestroyTutorial();
    }
    /// <summary>
    /// Ignored until TouchAnyKey has shown the touch label. After that, a tap moves CountDownActive
    /// on to the card preview.
    /// </summary>
    public void Button_Tutorial()
    {
        if(!_tutorialTouch)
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

    /// <summary>
    /// Frees pair slot 1 after the delay and calls ErrorCard on its two cards. The five coroutines
    /// after it do the same for slots 2 to 6, using indices 2k and 2k+1.
    /// </summary>
    IEnumerator FirstCardInit(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("FirstCardInit");
        _firstTouch = false;
        ButtonCard[_openStep[0]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
        ButtonCard[_openStep[1]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
    }
    IEnumerator SecondCardInit(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("SecondCardInit");
        _secondTouch = false;
        ButtonCard[_openStep[2]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
        ButtonCard[_openStep[3]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
    }
    IEnumerator ThirdCardInit(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("ThirdCardInit");
        _thirdTouch = false;
        ButtonCard[_openStep[4]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
        ButtonCard[_openStep[5]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
    }
    IEnumerator FouthCardInit(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("FouthCardInit");
        _fourthTouch = false;
        ButtonCard[_openStep[6]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
        ButtonCard[_openStep[7]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
    }
    IEnumerator FifthCardInit(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("FifthCardInit");
        _fifthTouch = false;
        ButtonCard[_openStep[8]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
        ButtonCard[_openStep[9]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
    }
    IEnumerator SixthCardInit(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("SixthCardInit");
        _sixthTouch = false;
        ButtonCard[_openStep[10]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
        ButtonCard[_openStep[11]].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
    }

    /// <summary>
    /// 문제풀이 지속시간 체크(0.01초 마다).
    /// </summary>
    /// <returns></returns>
    IEnumerator answerTimeCheck(float time)
    {
        // Adds 0.01 to _answerTimeCheck and starts itself again with a 0.01-second wait, so once
        // started it keeps counting until stopped by name.
        yield return new WaitForSeconds(time);

        _answerTimeCheck += 0.01f;
        StopCoroutine("answerTimeCheck");
        StartCoroutine("answerTimeCheck",0.01f);
    }


    //암기 게임 처음으로 실행 될 때 카드 비활성화 함.
    IEnumerator NewGameView(float time)
    {
        // Ends the preview two seconds after GameCardView. If no card was tapped meanwhile, it
        // starts play and calls ErrorCard on every card.
        yield return new WaitForSeconds(time);
        StopCoroutine("NewGameView");

        if(_countState)
        {
            _gameStart = true;
            _countState = false;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                ButtonCard[i].gameObject.GetComponent<PairCardButtonController>().ErrorCard();
            }
        }
    }

    IEnumerator TimeOver(float time)
    {
        // Keeps the time-over panel up for the delay, then hides it and asks MainGameManager for
        // the result scene.
        yield return new WaitForSeconds(time);
        StopCoroutine("TimeOver");
        _timeOverScene.gameObject.SetActive(false);
        GameObject.Find("GameManager").GetComponent<MainGameManager>().ResultSceneStateChange();
    }

    /// <summary>
    /// Calls CardView on every card, skipping empty slots, then schedules NewGameView to end the
    /// preview.
    /// </summary>
    IEnumerator GameCardView(float time)
    {   
         yield return new WaitForSeconds(time);
        StopCoroutine("GameCardView");
        for (int i = 0; i < 12; i++)
        {
            if (ButtonCard[i] != null)
            {
                ButtonCard[i].gameObject.GetComponent<PairCardButtonController>().CardView();
            }
        }
        StartCoroutine("NewGameView", 2f);
    }
    #endregion
}
