using UnityEngine;
using System.Collections;

/// <summary>
/// 기억력 게임. Numbered cards are laid at random places and shown for a moment, then turned face
/// down; the player taps them in ascending order. Each cleared board deals one card more, up to 12.
/// </summary>
public class MemoryGameManager : MonoBehaviour
{
    private int _memoryCount;
    public int _gameScore;
    private int _comboCount;
    private int _nextNumber;
    private int MAXCOUNT;
    public static bool _gameStart;
    public static bool _countState = true;

    private Hashtable _iTweenMove;
    private Hashtable _itweenShake;

    private float _gameTime = 30f;
    private float MAXTIME = 30f;
    // The first board is laid when the countdown sets _gameStart, so no card can be tapped
    // during the countdown.
    private bool _boardWait;

    public MainGameManager gameManager;
    public GameCountdownController countDownController;

    public GameObject _timeOverScene;
    public GameObject _cardPrefab;
    public UISprite _gageTime;
    public UILabel _scoreLabel;
    public UILabel _trainingScore;

    public GameObject ModeScene;
    public GameObject TrainingScene;

    public QuizRightResult _resultRight;

    // ButtonCard[i] holds the card numbered i + 1.
    private GameObject[] ButtonCard = new GameObject[12];
    private int[] suffleArray = new int[12];

    // 카드를 놓을 수 있는 자리 12곳. 카드마다 이 중 한 곳을 무작위로 받는다.
    private float[,] _cardPosition = new float[12, 2] {
        { -320, 30 },  { -320, -140 },
        { -190, 30 }, { -190, -140 },
        { -60, 30}, { -60, -140},
        { 70, 30}, { 70, -140},
        { 200, 30 }, { 200, -140 },
        { 330, 30}, { 330, -140}};

    void Update()
    {
        // Pause, time-over and the end of a training game all clear _gameStart; the countdown
        // and the pause popup set it again.
        if (_gameStart)
        {
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                GamePauseState();
                return;
            }

            // 카운트다운이 끝났으면 첫 카드판을 놓는다.
            if (_boardWait)
            {
                _boardWait = false;
                nextMemoryGameSetting();
            }

            // In training DailyTrainingTimeManager keeps the time. The clock also stands still
            // while the cards are shown (_countState), as in the pair game.
            if (!MainGameManager._trainingState && !_countState)
            {
                _gameTime -= Time.deltaTime;
                _gageTime.fillAmount = _gameTime / MAXTIME;

                // _gameStart is cleared first, so this runs once.
                if (_gameTime <= 0f)
                {
                    _gameStart = false;
                    _timeOverScene.gameObject.SetActive(true);
                    StartCoroutine("TimeOver", 1.5f);
                }
            }
        }
    }

    public void MemoryGameActive()
    {
        // The panel starts below the view and slides up to the origin; the countdown starts when
        // the slide ends.
        gameObject.GetComponent<Transform>().localPosition = new Vector3(0, -480, 0);
        MainGameManager._gamePlayState = true;
        _gameStart = false;

        ModeScene.gameObject.SetActive(!MainGameManager._trainingState);
        TrainingScene.gameObject.SetActive(MainGameManager._trainingState);

        init();
        gameObject.SetActive(true);

        // The shake amount is zero here. QuizIncorrect sets it just before shaking.
        _itweenShake = iTween.Hash("amount", Vector3.zero, "time", 0.15f, "islocal", true, "ignoretimescale", true, "oncompletetarget", gameObject,
                "oncomplete", "ShakeAnimationComplete");

        _iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true, "speed", 2000.0f, "time", 0.15f, "delay", 0.0f, "easeType", iTween.EaseType.easeInOutExpo,
                                  "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationComplete");
        iTween.MoveTo(gameObject, _iTweenMove);
    }

    void ActiveAnimationComplete()
    {
        gameManager.MenuSceneDestroy();
        countDownController.CountDownActive();
    }

    /// <summary>
    /// 카드 터치 확인. _value is the tapped card's number; true when it is the next one in order.
    /// On false the card turns itself back.
    /// </summary>
    public bool getNextNumber(int _value)
    {
        // Taps after time-over or the end of a training game do not count.
        if (!_gameStart)
        {
            return false;
        }

        // The first tap while the cards are shown turns the other cards down at once.
        if (_countState)
        {
            _countState = false;
            StopCoroutine("NewGameView");
            for (int i = 0; i < MAXCOUNT; i++)
            {
                if (i != _value - 1)
                {
                    ButtonCard[i].gameObject.GetComponent<MemoryCardButtonController>().ErrorCard();
                }
            }
        }

        if (_value == _nextNumber + 1)
        {
            _nextNumber = _value;
            QuizAnswerComplete();
            return true;
        }

        QuizIncorrect();
        return false;
    }

    // 정답일 때. The combo goes up first, so the third right tap in a row is worth 4.
    void QuizAnswerComplete()
    {
        _comboCount++;

        // 마지막 카드까지 맞추면 보너스 후 0.5초 뒤 다음 판.
        if (_nextNumber == MAXCOUNT)
        {
            GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
            _gameScore += _comboCount + 10;
            _resultRight.RightResultActive(true, false);
            StartCoroutine("newGameSetting", 0.5f);
        }
        else
        {
            GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
            _gameScore += 1 + _comboCount;
        }

        _scoreLabel.text = "" + _gameScore;
        _trainingScore.text = "" + _gameScore;
    }

    // 오답일 때. The combo is lost; the score and the clock are not touched.
    void QuizIncorrect()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
        _itweenShake["amount"] = new Vector3(15, 15, 15);
        iTween.ShakePosition(gameObject, _itweenShake);

        _comboCount = 0;
    }

    public int get_totalScore()
    {
        return _gameScore;
    }

    /// <summary>
    /// 게임 시작시 필요한 데이터 초기화. Clears the board; the first board is laid after the
    /// countdown.
    /// </summary>
    void init()
    {
        // A replay from the pause popup can come while a board change or a preview is pending.
        StopCoroutine("newGameSetting");
        StopCoroutine("NewGameView");

        _countState = true;
        _boardWait = true;
        _gageTime.fillAmount = 1f;
        _memoryCount = 0;
        _gameTime = MAXTIME;
        _gameScore = 0;
        _comboCount = 0;
        _nextNumber = 0;
        MAXCOUNT = 0;

        _scoreLabel.text = "" + _gameScore;
        _trainingScore.text = "" + _gameScore;

        for (int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
        }
    }

    /// <summary>
    /// 기억력 게임 한 판 설정. Lays 3 + _memoryCount cards (at most 12), numbered 1 upward, at
    /// random places and shows them until the first tap or NewGameView.
    /// </summary>
    void nextMemoryGameSetting()
    {
        _countState = true;
        _nextNumber = 0;

        for (int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
            suffleArray[i] = i;
        }

        MAXCOUNT = 3 + _memoryCount;
        if (MAXCOUNT > 12)
        {
            MAXCOUNT = 12;
        }

        // 자리를 섞는다. Each swap draws from the places not yet fixed.
        for (int i = 0; i < 12; i++)
        {
            int j = i + Utils.getRandomInt(0, 12 - i);
            int temp = suffleArray[i];
            suffleArray[i] = suffleArray[j];
            suffleArray[j] = temp;
        }

        // The panel is active here, so each card finds this manager by name in CardSetting.
        // The cards are shown at once: a tap can come as soon as a card exists.
        for (int i = 0; i < MAXCOUNT; i++)
        {
            ButtonCard[i] = PrefabCreate(_cardPrefab, gameObject, new Vector3(_cardPosition[suffleArray[i], 0], _cardPosition[suffleArray[i], 1], 0));
            ButtonCard[i].gameObject.GetComponent<MemoryCardButtonController>().CardSetting(i + 1);
            ButtonCard[i].gameObject.GetComponent<MemoryCardButtonController>().CardView();
        }

        // The cards stay face up for 2 s unless a tap comes first.
        StartCoroutine("NewGameView", 2f);
    }

    GameObject PrefabCreate(GameObject _prefab, GameObject _parent, Vector3 _position)
    {
        GameObject _gObject = (GameObject)Instantiate(_prefab);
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
    /// 다시 시작 하기. The panel is already in place, so only the countdown runs again.
    /// </summary>
    public void RePlay()
    {
        MainGameManager._gamePlayState = true;
        _gameStart = false;
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        init();
        countDownController.CountDownActive();
    }

    public void GamePauseState()
    {
        _gameStart = false;
        gameManager.GamePause();
    }

    /// <summary>
    /// 게임 화면 내림. Reuses the slide-in hash, so MemoryGameActive must have run first.
    /// </summary>
    public void MenuSceneLoad()
    {
        _iTweenMove["position"] = new Vector3(0f, -480, 0);
        _iTweenMove["oncomplete"] = "HideGamePannel";
        iTween.MoveTo(gameObject, _iTweenMove);
    }

    public void HideGamePannel()
    {
        for (int i = 0; i < 12; i++)
        {
            Destroy(ButtonCard[i]);
        }

        gameObject.SetActive(false);
    }
    #endregion

    #region [+] Coroutine
    /// <summary>
    /// 판을 다 맞춘 뒤 다음 판. One card more, and 1.5 s back on the clock up to 30 s.
    /// </summary>
    IEnumerator newGameSetting(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("newGameSetting");

        _memoryCount++;
        _gameTime += 1.5f;
        if (_gameTime >= MAXTIME)
        {
            _gameTime = MAXTIME;
        }
        _gageTime.fillAmount = _gameTime / MAXTIME;

        nextMemoryGameSetting();
    }

    // 보여주기가 끝나면 카드를 모두 뒤집는다. Skipped if a tap already did.
    IEnumerator NewGameView(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("NewGameView");

        if (_countState)
        {
            _countState = false;
            for (int i = 0; i < MAXCOUNT; i++)
            {
                ButtonCard[i].gameObject.GetComponent<MemoryCardButtonController>().ErrorCard();
            }
        }
    }

    IEnumerator TimeOver(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("TimeOver");
        _timeOverScene.gameObject.SetActive(false);
        gameManager.ResultSceneStateChange();
    }
    #endregion
}
