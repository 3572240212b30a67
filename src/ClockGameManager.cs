/*
 * Runs a ten-question clock-reading quiz. ClockGameActive slides the panel in, resets state and
 * builds the first quiz; the slide's completion shows a tutorial whose delayed touch starts the
 * countdown. Each quiz aims the hour and minute hands at a random time and, as the level rises,
 * hides numbers or turns and flips the face; the player picks an hour and a minute and presses OK.
 * Button_OK scores the answer, shows it, and undoes the face turn one axis at a time through
 * ClockRotation, then NextQuizSetting builds the next quiz or ends the game. The static _gameStart
 * and _touchState flags gate the timer and every input.
 */
using UnityEngine;
using System.Collections;

public class ClockGameManager : MonoBehaviour
{
    public Language defaultLanguage;

    // 게임 컨트롤 
    public GameCountdownController countDownController;     // 게임 카운터
    public MainGameManager gameManager;                     // 메인 게임 매니져.
    /// <summary>
    /// Static, so other classes can read and clear it; while false, Update returns before the timer
    /// or its label are touched.
    /// </summary>
    public static bool _gameStart;                          // 게임 시작
    /// <summary>
    /// Gates the timer and every button handler; Button_OK clears it while the answer is shown, and
    /// NextQuizSetting sets it again for the next quiz.
    /// </summary>
    public static bool _touchState;                         // 입력 가능 상태
    /// <summary>
    /// While true, CountDownActive shows the tutorial instead of starting the countdown;
    /// Button_Tutorial clears it, so a later RePlay goes straight to the countdown.
    /// </summary>
    private bool _tutorialScene;                            // 튜토리얼
    /// <summary>
    /// Set by TouchAnyKey after its delay; Button_Tutorial ignores touches until then.
    /// </summary>
    private bool _tutorialTouch;

    // 게임 정보
    private float _gameTime;        // 게임 시간
    /// <summary>
    /// Index of the current quiz, 0 to 9; NextQuizSetting ends the game after the answer at index
    /// 9, giving ten quizzes.
    /// </summary>
    private byte _quizCount;        // 문제 수 
    /// <summary>
    /// Picks the case in QuizGenerator's switch; a value with no case keeps numberLimit 12 and an
    /// untouched face, like level 0.
    /// </summary>
    private byte _quizLevel;        // 난이도
    /// <summary>
    /// Counts answers right in a row: raised on each right answer, reset to 0 on each miss.
    /// </summary>
    private byte _quizCombo;        // 콤보 수
    private byte _wrongCount;       // 틀린 수

    // 퀴즈
    private byte[] _quizResult = new byte[10];     // 퀴즈 결과판정
    /// <summary>
    /// Shows each slot's outcome; init resets the sprites and Button_OK sets them.
    /// </summary>
    public UISprite[] _quizResultSprite = new UISprite[10]; // 퀴즈 결과 표시부분
    public QuizRightResult _QuizAnswerResult;               // 정답확인 결과

    // 게임 시작 화면
    public GameObject tutorialScene;    // 게임 시작 튜토리얼 화면
    public UILabel _tutorial_Title;     // 게임 시작 화면 타이틀
    public UILabel _tutorial_Left;      // 게임 시작 화면 정보
    public GameObject _touchLabel;      // 게임 시작 누르세요.

    // 시계
    public Transform _ClockImage;       // 시계판
    public UISprite _buttonOK;          // 답 확인.
    public Transform _hourNiddle;
    public Transform _minNiddle;
    public UILabel _timeLabel;          // 타이머

    /// <summary>
    /// Index 0 holds the hour number, 1 the hour word, 2 the minute number and 3 the minute word;
    /// hidden for each new quiz and shown when OK is pressed.
    /// </summary>
    public UILabel[] _clockTimeView = new UILabel[4];       // 시계 답
    /// <summary>
    /// Holds a permutation of 0 to 11 that indexes _clockNum; after the shuffle, its first
    /// numberLimit entries are the numbers left on the face.
    /// </summary>
    private byte[] _timeView = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };    // 시간 번호
    public GameObject[] _clockNum = new GameObject[12];        // 시간 번호
    /// <summary>
    /// In skin values up to 1, a selected button has alpha 1 and the others 0.4.
    /// </summary>
    public UISprite[] _buttonHour = new UISprite[12];       // 시 버튼
    public UISprite[] _buttonMin = new UISprite[12];        // 분 버튼

    // 퀴즈 입력
    private int QuizHour;           // 퀴즈 작은바늘
    private int QuizMin;            // 퀴즈 큰바늘

    /// <summary>
    /// 0 means nothing is picked yet; Button_OK returns until both values are non-zero.
    /// </summary>
    private int SelectHour = 0;     // 선택 작은바늘
    private int SelectMin = 0;      // 선택 큰바늘

    /// <summary>
    /// Moved over the correct hour and minute buttons and shown by Button_OK, so the player can see
    /// the answer after a miss.
    /// </summary>
    public Transform _fail_H;       // 컨닝용 시계
    public Transform _fail_M;       // 컨닝용 시계

    public Transform _seaSkin_Select_Hour;      // 스킨 선택 화살표
    public Transform _seaSkin_Select_Min;       // 스킨 선택 화살표

    // 시계 모양
    private float clockX = 0;
    /// <summary>
    /// With clockX, these hold the face's Euler angles for the current quiz; the answer reveal
    /// zeroes them one axis at a time while turning the face back.
    /// </summary>
    private float clockY = 0;
    private float clockZ = 0;

    // ITWEEN
    private Hashtable _iTweenMove;      // 화면 시작 이동
    /// <summary>
    /// These hashes are built once per ClockGameActive and reused; MenuSceneLoad and Button_OK
    /// overwrite keys in them before reuse.
    /// </summary>
    private Hashtable _iTweenHRotation; // 화면 시계 시침 회전
    private Hashtable _iTweenMRotation; // 화면 시계 분침 회전
    /// <summary>
    /// Button_OK and ClockRotation rewrite its amount and oncomplete before each undo turn.
    /// </summary>
    private Hashtable _iTweenCRotation; // 화면 시계 시계판 회전


    /// <summary>
    /// Treats the Android back key as pause, then runs the game timer.
    /// </summary>
    void Update()
    {
        // 안드로이드 종료
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Pauses only a running game; once _gameStart is false, further back presses do
                // nothing.
                if (ClockGameManager._gameStart == true)
                {
                    GameObject.Find("SoundController").GetComponent<SoundManager>().PauseBGM();
                    ClockGameManager._gameStart = false;
                    GamePauseState();
                }
            }
        }


        // 게임 실행.
        if (ClockGameManager._gameStart == false)
        {
            return;
        }
       
        // Time advances only while input is open, so the answer reveal and the one-second gap
        // before the next quiz are not counted.
        if (ClockGameManager._touchState == true)
        {
            _gameTime += Time.deltaTime;
        }
       
        // Rewritten every frame while the game runs, even when the timer is frozen; two decimals,
        // so 12.3456 shows as "12.35".
        _timeLabel.text = string.Format("{0:0.00}", _gameTime);

    }

    public float getGameTime()
    {
        return _gameTime;
    }

    /// <summary>
    /// Scans all ten result slots and counts the 2s; unanswered 0 slots are ignored, so results 1,
    /// 2, 1, 2 with the rest 0 give 2.
    /// </summary>
    public int getFailCount()
    {
        int failCount = 0;
        for(byte i = 0; i < 10; i++)
        {
            if(_quizResult[i] == 2)
            {
                failCount++;
            }
        }
        return failCount;
    }

    // 게임 시작.
    public void ClockGameActive()
    {
        // Starts 800 units left of centre, so the MoveTo below slides the panel to the origin.
        GetComponent<Transform>().localPosition = new Vector3(-800, 0, 0);
        MainGameManager._gamePlayState = true;
        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = true;
        _tutorialTouch = false;

        // 화면 초기화
        _iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true, "speed", 2000f, "time", 0.15f, "delay", 0f, "easeType", iTween.EaseType.easeInOutExpo, "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationComplete");
        _iTweenHRotation = iTween.Hash("amount", new Vector3(0f, 0f, 0f), "islocal", true, "time", 0.001f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", string.Empty);
        _iTweenMRotation = iTween.Hash("amount", new Vector3(0f, 0f, 0f), "islocal", true, "time", 0.001f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", string.Empty);
        _iTweenCRotation = iTween.Hash("amount", new Vector3(0f, 0f, 0f), "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", string.Empty);


        // 게임 초기화
        init();

        // Tutorial SetText
        switch (MainGameManager._languages)
        {
            // For a language value outside these three cases, defaultLanguage and the touch label
            // keep their previous values.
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

        _tutorial_Title.text = LanguageManager.GetText("ModeClock");
        _tutorial_Left.text = LanguageManager.GetText("ClockInfo");     //클럭 게임 설명.
        // Only the word labels 1 and 3 are localized; labels 0 and 2 get numbers from Button_OK.
        _clockTimeView[1].text = LanguageManager.GetText("ClockHour");
        _clockTimeView[3].text = LanguageManager.GetText("ClockMin");

        // 튜토리얼 보기
        tutorialScene.gameObject.SetActive(true);
        // 게임 화면 나타내기.
        this.gameObject.SetActive(true);
        // When the slide finishes, iTween calls ActiveAnimationComplete, which starts the tutorial
        // or countdown.
        iTween.MoveTo(this.gameObject, _iTweenMove);

    }

    // 게임 화면 초기화
    void init()
    {
        // Closes input first, so buttons and the timer stay idle until _touchState is set true
        // again.
        ClockGameManager._touchState = false;
        // Clears all ten result slots and their marks.
        for (byte i = 0; i < 10; i++)
        {
            _quizResult[i] = 0;
            _quizResultSprite[i].spriteName = "12_Time_Result_Rect";    // 문제 정답 색 지우기
        }
        _gameTime = 0f;
        // A new game restarts at quiz 0 and level 0, with no combo and no misses.
        _quizCount = 0;
        _quizLevel = 0;
        _quizCombo = 0;
        _wrongCount = 0;

        // 시계 만들기
        QuizGenerator();
    }

    /// <summary>
    /// Resets the per-quiz display, sets the face and visible numbers from _quizLevel, shuffles the
    /// number order and aims the hands.
    /// </summary>
    void QuizGenerator()
    {
        byte swapIndex, temp;
        byte numberLimit = 12;

        _fail_H.gameObject.SetActive(false);
        _fail_M.gameObject.SetActive(false);

        _seaSkin_Select_Hour.gameObject.SetActive(false);
        _seaSkin_Select_Min.gameObject.SetActive(false);

        // Hides the answer labels left from the previous reveal.
        for (byte i = 0; i < 4; i++)
            _clockTimeView[i].gameObject.SetActive(false);

        // Clears both picks, so OK is blocked until the player picks again.
        SelectHour = 0;
        SelectMin = 0;

        clockX = 0;
        clockY = 0;
        clockZ = 0;

        // 만들어질 문제의 번호 선정 
        switch (_quizLevel)
        {
            // Levels 0 to 2 keep an upright face with 12, 9 or 6 numbers; 3 and 4 turn it about Z
            // by a multiple of 30 degrees with 3 or 1 number; 5 and 6 also flip about X, 7 and 8
            // about Y, 9 and 10 about both.
            case 0: numberLimit = 12; break;
            case 1: numberLimit = 9; break;
            case 2: numberLimit = 6; break;
            case 3:
                clockZ = Utils.getRandomInt(1, 12) * 30;
                numberLimit = 3;
                break;
            case 4:
                clockZ = Utils.getRandomInt(1, 12) * 30;
                numberLimit = 1;
                break;
            case 5:
            case 6:
                clockX = 180;
                clockZ = Utils.getRandomInt(1, 12) * 30;
                numberLimit = 1;
                break;
            case 7:
            case 8:
                clockY = 180;
                clockZ = Utils.getRandomInt(1, 12) * 30;
                numberLimit = 1;
                break;
            case 9:
            case 10:
                clockX = 180;
                clockY = 180;
                clockZ = Utils.getRandomInt(1, 12) * 30;
                numberLimit = 1;
                break;

        }


        // The hands are zeroed here and then aimed at the new time below.
        _ClockImage.transform.localEulerAngles = new Vector3(clockX, clockY, clockZ);
        _hourNiddle.transform.localEulerAngles = new Vector3(0, 0, 0);
        _minNiddle.transform.localEulerAngles = new Vector3(0, 0, 0);

        // 스킨 선택 보이기
        if (GlobalData.Instance._dataManger.getData("_skin") <= 1)
        {
            // Puts _timeView back to 0 to 11 and dims every button; in other skins the shuffle
            // starts from the previous order, which is still a permutation.
            for (byte i = 0; i < 12; i++)
            {
                _timeView[i] = i;
                _buttonHour[i].alpha = 0.4f;
                _buttonMin[i].alpha = 0.4f;
            }
        }



        // OK stays dimmed until both an hour and a minute are picked.
        _buttonOK.alpha = 0.4f;

        // 문제 만들기.
        for (byte i = 0; i < 12; i++)
        {
            // Fisher–Yates shuffle of the number order. swapIndex is drawn evenly between i and 11, so
            // every entry already in place can only swap with one still ahead of it.
            swapIndex = (byte)(i + Utils.getRandomInt(0, 12 - i));
            temp = _timeView[i];
            _timeView[i] = _timeView[swapIndex];
            _timeView[swapIndex] = temp;
        }

        // 문제 표시
        for (byte i = 0; i < 12; i++)
        {
            // Shows the first numberLimit shuffled numbers and hides the rest; at level 0 all 12
            // stay.
            if (i < numberLimit)
            {
                _clockNum[_timeView[i]].gameObject.SetActive(true);
            }
            else
            {
                _clockNum[_timeView[i]].gameObject.SetActive(false);
            }
        }

        // 퀴즈 설정
        QuizHour = Utils.getRandomInt(1, 13);
        QuizMin = Utils.getRandomInt(1, 13);
        // Each hour is 30 degrees and each 5-minute step pulls the hour hand back 2.5 degrees
        // more; for QuizHour 3 and QuizMin 7 (30 minutes), the hour hand gets 270 - 15 = 255 and
        // the minute hand 360 - 180 = 180.
        float hourTemp = 360 - (QuizHour * 30);
        float minTemp = 360 - ((QuizMin - 1) * 30);
        _hourNiddle.transform.localEulerAngles = new Vector3(0, 0, hourTemp - ((QuizMin - 1) * 2.5f));
        _minNiddle.transform.localEulerAngles = new Vector3(0, 0, minTemp);
    }

    // 퀴즈 초기화 판넬 이동 완료.
    public void ActiveAnimationComplete()
    {
        // 메인 메뉴 화면 삭제.
        gameManager.MenuSceneDestroy();
        // 카운터 보기.
        CountDownActive();
    }

    // 카운트 다운 실행.
    private void CountDownActive()
    {
        // Before the tutorial is touched, starts the 3-second wait for TouchAnyKey; after that,
        // hides the tutorial and hands over to the countdown controller.
        if (_tutorialScene == true)
        {
            // Started by name so TouchAnyKey can stop itself by the same string.
            StartCoroutine("TouchAnyKey", 3f);
            _tutorialScene = true;
            _tutorialTouch = false;
        }
        else
        {
            tutorialScene.gameObject.SetActive(false);
            countDownController.CountDownActive();
        }
    }


    // 시간 고르기 
    public void Button_Hour_1() { Button_Hour(1); }
    public void Button_Hour_2() { Button_Hour(2); }
    public void Button_Hour_3() { Button_Hour(3); }
    public void Button_Hour_4() { Button_Hour(4); }
    public void Button_Hour_5() { Button_Hour(5); }
    public void Button_Hour_6() { Button_Hour(6); }
    public void Button_Hour_7() { Button_Hour(7); }
    public void Button_Hour_8() { Button_Hour(8); }
    public void Button_Hour_9() { Button_Hour(9); }
    public void Button_Hour_10() { Button_Hour(10); }
    public void Button_Hour_11() { Button_Hour(11); }
    public void Button_Hour_12() { Button_Hour(12); }

    /// <summary>
    /// The minute buttons pass a 1 to 12 index, not the minute: Button_Min_35 passes 8, since 35 /
    /// 5 + 1 = 8.
    /// </summary>
    public void Button_Min_00() { Button_Min(1); }
    public void Button_Min_05() { Button_Min(2); }
    public void Button_Min_10() { Button_Min(3); }
    public void Button_Min_15() { Button_Min(4); }
    public void Button_Min_20() { Button_Min(5); }
    public void Button_Min_25() { Button_Min(6); }
    public void Button_Min_30() { Button_Min(7); }
    public void Button_Min_35() { Button_Min(8); }
    public void Button_Min_40() { Button_Min(9); }
    public void Button_Min_45() { Button_Min(10); }
    public void Button_Min_50() { Button_Min(11); }
    public void Button_Min_55() { Button_Min(12); }

    // 바늘 돌리기 테스트 
    void test_Min(int min)
    {
        // Uses the same needle formula as QuizGenerator; both hands are re-aimed because the hour
        // hand's angle depends on the minute.
        QuizMin = min;
        float hourTemp = 360 - (QuizHour * 30);
        float minTemp = 360 - ((QuizMin - 1) * 30);
        _hourNiddle.transform.localEulerAngles = new Vector3(0, 0, hourTemp - ((QuizMin - 1) * 2.5f));
        _minNiddle.transform.localEulerAngles = new Vector3(0, 0, minTemp);
    }

    /// <summary>
    /// Changes only the hour, then re-aims both hands with the same formula.
    /// </summary>
    void test_Hour(int hour)
    {
        QuizHour = hour;
        float hourTemp = 360 - (QuizHour * 30);
        float minTemp = 360 - ((QuizMin - 1) * 30);
        _hourNiddle.transform.localEulerAngles = new Vector3(0, 0, hourTemp - ((QuizMin - 1) * 2.5f));
        _minNiddle.transform.localEulerAngles = new Vector3(0, 0, minTemp);
    }

    /// <summary>
    /// Ignored while input is closed; skin values up to 1 mark the pick by alpha, while skins 2 and
    /// 3 move an arrow over a 6-column grid of buttons. For any other skin value, SelectHour is not
    /// set, so OK stays blocked.
    /// </summary>
    void Button_Hour(int hour)
    {
        if (ClockGameManager._touchState == false)
            return;

        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

        // 스킨 선택 보이기
        if (GlobalData.Instance._dataManger.getData("_skin") <= 1)
        {
            if (SelectHour != 0)
            {
                _buttonHour[SelectHour - 1].alpha = 0.4f;
            }

            SelectHour = hour;
            _buttonHour[SelectHour - 1].alpha = 1f;
        }
        else if (GlobalData.Instance._dataManger.getData("_skin") == 2)
        {
            SelectHour = hour;
            _seaSkin_Select_Hour.gameObject.SetActive(true);
            // Integer division picks the row: for hour 8 the index is 7, giving column 1 and row
            // 1, so x = 44 + 64 = 108 and y = 100 - 54 = 46.
            _seaSkin_Select_Hour.localPosition = new Vector3(44 + ((SelectHour - 1) % 6) * 64, 100 - ((SelectHour - 1) / 6) * 54, 0);
        }
        else if (GlobalData.Instance._dataManger.getData("_skin") == 3)
        {
            SelectHour = hour;
            _seaSkin_Select_Hour.gameObject.SetActive(true);
            _seaSkin_Select_Hour.localPosition = new Vector3(50.5f + ((SelectHour - 1) % 6) * 62, 100.5f - ((SelectHour - 1) / 6) * 54, 0);
        }

        // Once lit, OK stays lit until the next QuizGenerator dims it.
        if (SelectHour != 0 && SelectMin != 0)
        {
            _buttonOK.alpha = 1f;
        }


    }

    /// <summary>
    /// Same handling as Button_Hour, but for the minute index, with the arrow rows placed below the
    /// hour grid.
    /// </summary>
    void Button_Min(int min)
    {
        if (ClockGameManager._touchState == false)
            return;

        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

        // 스킨 선택 보이기
        if (GlobalData.Instance._dataManger.getData("_skin") <= 1)
        {
            if (SelectMin != 0)
            {
                _buttonMin[SelectMin - 1].alpha = 0.4f;
            }

            SelectMin = min;
            _buttonMin[SelectMin - 1].alpha = 1f;
        }
        else if (GlobalData.Instance._dataManger.getData("_skin") == 2)
        {
            SelectMin = min;
            _seaSkin_Select_Min.gameObject.SetActive(true);
            _seaSkin_Select_Min.localPosition = new Vector3(44 + ((SelectMin - 1) % 6) * 64, -62 - ((SelectMin - 1) / 6) * 54, 0);
        }
        else if (GlobalData.Instance._dataManger.getData("_skin") == 3)
        {
            SelectMin = min;
            _seaSkin_Select_Min.gameObject.SetActive(true);
            // For index 12, (12 - 1) gives column 5 and row 1, so x = 50.5 + 310 = 360.5 and y =
            // -61.5 - 54 = -115.5.
            _seaSkin_Select_Min.localPosition = new Vector3(50.5f + ((SelectMin - 1) % 6) * 62, -61.5f - ((SelectMin - 1) / 6) * 54, 0);
        }

        if (SelectHour != 0 && SelectMin != 0)
        {
            _buttonOK.alpha = 1f;
        }


    }

    // 정답확인
    public void Button_OK()
    {
        // Needs open input and both picks; reveals the correct buttons and time, scores the
        // answer, then starts the path to the next quiz.
        if (ClockGameManager._touchState == false)
            return;
        if (SelectHour == 0 || SelectMin == 0)
            return;

        GameObject.Find("SoundController").GetComponent<SoundManager>().PauseBGM();

        if (GlobalData.Instance._dataManger.getData("_skin") <= 1)
        {
            // Skin values up to 1 and skin 3 share the same 50/62 grid; skin 2 uses 44/64.
            _fail_H.transform.localPosition = new Vector3(50 + ((QuizHour - 1) % 6) * 62, 100 - ((QuizHour - 1) / 6) * 54, 0);
            _fail_M.transform.localPosition = new Vector3(50 + ((QuizMin - 1) % 6) * 62, -62 - ((QuizMin - 1) / 6) * 54, 0);
        }
        else if (GlobalData.Instance._dataManger.getData("_skin") == 2)
        {
            _fail_H.transform.localPosition = new Vector3(44 + ((QuizHour - 1) % 6) * 64, 100 - ((QuizHour - 1) / 6) * 54, 0);
            _fail_M.transform.localPosition = new Vector3(44 + ((QuizMin - 1) % 6) * 64, -62 - ((QuizMin - 1) / 6) * 54, 0);
        }
        else if (GlobalData.Instance._dataManger.getData("_skin") == 3)
        {
            _fail_H.transform.localPosition = new Vector3(50 + ((QuizHour - 1) % 6) * 62, 100 - ((QuizHour - 1) / 6) * 54, 0);
            _fail_M.transform.localPosition = new Vector3(50 + ((QuizMin - 1) % 6) * 62, -62 - ((QuizMin - 1) / 6) * 54, 0);
        }


        _fail_H.gameObject.SetActive(true);
        _fail_M.gameObject.SetActive(true);

        for (byte i = 0; i < 4; i++)
            _clockTimeView[i].gameObject.SetActive(true);

        // Shows the true time; QuizMin 10 shows as 45.
        _clockTimeView[0].text = "" + QuizHour;
        _clockTimeView[2].text = "" + (QuizMin - 1) * 5;

        // Closing input freezes the timer and blocks a second OK until NextQuizSetting opens it
        // again.
        ClockGameManager._touchState = false;

        // 정답 판별 . 
        if ((QuizHour == SelectHour) && (QuizMin == SelectMin))
        {
            // _quizCount, 0 to 9, picks the result slot this answer fills.
            GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
            _QuizAnswerResult.RightResultActive(true, false);
            _quizResult[_quizCount] = 1;
            _quizResultSprite[_quizCount].spriteName = "12_Time_Result_Ok"; // 결과판정

            // The level rises once per right answer, so the next quiz can hide more numbers or
            // turn the face.
            _quizLevel++;      // 답이 맞았을 경우만 난이도 상승
            _quizCombo++;
        }
        else
        {
            GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
            _QuizAnswerResult.RightResultActive(false, false);
            _quizResult[_quizCount] = 2;
            _quizResultSprite[_quizCount].spriteName = "12_Time_Result_Fail"; // 결과판정

            // Counts wrong answers in this game. Difficulty drops only when the count reaches
            // exactly 2, so at most once per game, and never below level 0. _quizCombo resets on
            // every miss.
            _wrongCount++;
            if (_wrongCount == 2 && _quizLevel > 0) // 틀렸으면 난이도 하락
            {
                _quizLevel--;
            }
            _quizCombo = 0;
        }

        // Puts all 12 numbers back on the face for the reveal.
        for (byte i = 0; i < 12; i++)
        {
            _clockNum[i].gameObject.SetActive(true);
        }
        // 시계 축 회전.
        if (clockX == 0 && clockY == 0 && clockZ == 0)
        {
            ClockRotation();
        }
        else
        {
            // Undoes one axis per tween: Z first, by adding 360 - clockZ to finish a full turn,
            // then Y and then X by 180 each. Each tween's oncomplete calls ClockRotation for the
            // next non-zero axis. Level 9 with clockZ 90 turns 270 about Z, then 180 about Y, then
            // 180 about X.
            if (clockZ != 0)
            {
                _iTweenCRotation["amount"] = new Vector3(0f, 0f, 360 - clockZ);
                clockZ = 0;
            }
            else if (clockY != 0)
            {
                _iTweenCRotation["amount"] = new Vector3(0f, 180f, 0f);
                clockY = 0;
            }
            else if (clockX != 0)
            {
                _iTweenCRotation["amount"] = new Vector3(180f, 0f, 0f);
                clockX = 0;
            }
            _iTweenCRotation["oncomplete"] = "ClockRotation";
            iTween.RotateAdd(_ClockImage.gameObject, _iTweenCRotation);
        }
    }

    /// <summary>
    /// Runs the same step as Button_OK until clockX, clockY and clockZ are all zero, then schedules
    /// the next quiz one second later.
    /// </summary>
    void ClockRotation()
    {
        // 1초 뒤에 다음 퀴즈세팅
        if (clockX == 0 && clockY == 0 && clockZ == 0)
        {
            StartCoroutine("NextQuizSetting", 1f);
        }
        else
        {
            if (clockZ != 0)
            {
                _iTweenCRotation["amount"] = new Vector3(0f, 0f, 360 - clockZ);
                clockZ = 0;
            }
            else if (clockY != 0)
            {
                _iTweenCRotation["amount"] = new Vector3(0f, 180f, 0f);
                clockY = 0;
            }
            else if (clockX != 0)
            {
                _iTweenCRotation["amount"] = new Vector3(180f, 0f, 0f);
                clockX = 0;
            }
            _iTweenCRotation["oncomplete"] = "ClockRotation";
            iTween.RotateAdd(_ClockImage.gameObject, _iTweenCRotation);
        }
    }

    /// <summary>
    /// Resets the game without the slide-in; _tutorialScene decides whether the tutorial or the
    /// countdown comes next.
    /// </summary>
    public void RePlay()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopBGM();
        MainGameManager._gamePlayState = true;
        ClockGameManager._touchState = false;
        _gameStart = false;
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        init();
        CountDownActive();
    }

    // 메인 메뉴로 돌아가기
    void GameMenu()
    {
        // Closes input and stops the timer before MainGameManager's pause.
        GameObject.Find("SoundController").GetComponent<SoundManager>().PauseBGM();
        ClockGameManager._touchState = false;
        _gameStart = false;
        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
        GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
    }

    // 게임 끝나면. 결과 화면 보이기
    public void GameResultSceneActive()
    {
        // Closes input and stops the timer before the result screen is shown.
        ClockGameManager._touchState = false;
        _gameStart = false;
        GameObject.Find("GameManager").GetComponent<MainGameManager>().ResultSceneStateChange();
    }

    // 일시 정지
    public void GamePauseState()
    {
        // Clears only _gameStart, which freezes Update's timer and label; _touchState is left as
        // it was.
        _gameStart = false;
        GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
    }


    /// <summary>
    /// 메인 메뉴 나타내기
    /// </summary>

    // 메인 메뉴. 씬 불러오기
    public void MenuSceneLoad()
    {
        // BGM 제거
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopBGM();
        // Reuses the slide hash to move the panel 800 units right, then hides the panel on
        // completion.
        _iTweenMove["position"] = new Vector3(800, 0, 0);
        _iTweenMove["oncomplete"] = "HideGamePannel";
        iTween.MoveTo(gameObject, _iTweenMove);

    }
    /// <summary>
    /// Called by iTween when the exit slide finishes.
    /// </summary>
    public void HideGamePannel()
    {
        this.gameObject.SetActive(false);
    }
    // 튜토리얼 감추기.
    public void DestroyTutorial()
    {
        // Hides the tutorial screen directly, without touching _tutorialScene.
        tutorialScene.gameObject.SetActive(false);
    }
    /// <summary>
    /// Ignored until TouchAnyKey has run; clearing _tutorialScene makes CountDownActive take the
    /// countdown branch.
    /// </summary>
    public void Button_Tutorial()
    {
        if (_tutorialTouch == false)
            return;
        _touchLabel.gameObject.SetActive(false);
        _tutorialScene = false;
        CountDownActive();
    }

    /// <summary>
    /// After the delay, shows the touch prompt and enables Button_Tutorial.
    /// </summary>
    IEnumerator TouchAnyKey(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("TouchAnyKey");
        _touchLabel.gameObject.SetActive(true);
        _tutorialTouch = true;
    }

    /// <summary>
    /// After the delay, ends the game or opens input for the next quiz.
    /// </summary>
    IEnumerator NextQuizSetting(float time)
    {
        yield return new WaitForSeconds(time);
        StopCoroutine("NextQuizSetting");
        // Index 9 is the tenth quiz, so the game ends here instead of building an eleventh.
        if (_quizCount == 9)
        {
            // BGM 제거
            GameObject.Find("SoundController").GetComponent<SoundManager>().StopBGM();
            GameResultSceneActive();
        }
        else
        {
            // BGM 다시 불러오기.
            GameObject.Find("SoundController").GetComponent<SoundManager>().ResumeBGM();
            // The index is raised before QuizGenerator so the next answer fills the next result
            // slot.
            _quizCount++;
            ClockGameManager._touchState = true;
            QuizGenerator();
        }
    }


}
