/*
 * Serves as the app's central hub: on start it loads saved data, opens either the menu or the skin
 * shop, and may sign in to Google Play Games, then its public methods switch the active screen and
 * record the running game mode in static fields. That static state (_gameMode, _trainingState,
 * _gamePlayState) is read back when the app regains focus, to pause the right game, and when a
 * game ends, to choose which result screen opens. Settings, scores and ad decisions go through
 * GlobalData's data manager using string keys. After a successful sign-in, a delayed coroutine
 * tracks consecutive daily logins and reports attendance achievements. Master pairs a DES string
 * cipher with a PlayerPrefs wrapper that stores every value as encrypted Base64 text.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;

/// <summary>
/// The static fields are shared state that other managers read and write. The GameObject fields are
/// screen roots, and their manager components are fetched with GetComponent on each screen switch.
/// </summary>
public class MainGameManager : MonoBehaviour
{
    public static int _playCount;				//게임 플레이 횟수
    /// <summary>
    /// The start methods below also set 4 for pair, 5 for clock, 6 for reasoning, 7 for brain
    /// calculation and 100 for daily training. OnApplicationFocus and ResultSceneStateChange branch
    /// on these numbers.
    /// </summary>
    public static int _gameMode;                //게임 모드 0-기본, 1-공룡, 2-기억, 3-색깔
    public static int _languages;              // MainGameManager.Languages 값 (0-korean, 1-english, 2-spanish)
    public static int _loginScene;              //0-메뉴, 1-게임, 2-결과, 3-메뉴모드, 4-스킨샵
    public static int _loginSubState;           //0-일반, 1-getBestscore
    public static bool _trainingState;          //비주얼 트레이닝 게임 상태
    /// <summary>
    /// Regaining focus tries to pause the current game only while this is true; Start resets it to
    /// false.
    /// </summary>
    public static bool _gamePlayState;          //게임 진행중 상태
    public static bool _googleLogin;            //구글플레이 계정

    public enum Languages { Korean, English, Spanish }  // _languages 값 순서

    [HideInInspector]
    public GoogleAnalyticsV3 googleAnalytics;
    [HideInInspector]
    public AdmobController _bannerObject;

    public GameObject SceneMenu;			    //MenuScene
    public GameObject SceneSkinShop;            //SkinShopScene
    public GameObject SceneHelp;				//HelpScene    
    public GameObject SceneModeSelect;          //ModeSelectScene
    public GameObject SceneGoogleLogin;         //GoogleLoginScene
    public GameObject SceneGame;			    //MainScene
    public GameObject SceneSRPGame;             //SRPScene
    public GameObject SceneMemoryGame;          //MemoryScene
    public GameObject SceneColorGame;           //ColorScene
    public GameObject ScenePairGame;            //PairScene
    public GameObject SceneClockGame;			//ClockScene
    public GameObject SceneResoningGame;        //논리력 게임
    public GameObject SceneClassicTwoGame;      //두뇌 계산 게임
    public GameObject SceneDailyTraining;       //DailyTrainingScene
    public GameObject SceneResult;			    //ResultScene
    public GameObject SceneClockResult;         //ClockResult
    public GameObject SceneResoningResult;      //논리력 게임 결과씬
    public GameObject SceneExitPopup;			//종료 확인
    public GameObject ScenePause;		        //일시정지 Scene
    public GameObject leftQuizResult;           //leftQuizResult
    public GameObject rightQuizResult;          //rightQuizResult

    [HideInInspector]
    public static float _gameTime = 4.5f;       //게임 진행 시간
    [HideInInspector]
    public static int _timeTick = 4;            //시간 연장 횟수
    public PauseSceneManager _pauseScene;
    
    /// <summary>
    /// Game time freezes whenever the app loses focus. On regaining focus, if a game is in progress
    /// and its manager's _gameStart flag shows play was running, the flag is cleared and the pause
    /// screen opens, so the player comes back to a pause menu. Clearing the flag first means a
    /// later focus change won't open the pause screen again until the game sets the flag back. Mode
    /// 100 has no branch here, so daily training simply resumes.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus == false)
        {
            Time.timeScale = 0.0f;
        }
        else
        {
            if (_gamePlayState)
            {
                if (_gameMode == 0 && GameSceneManager._gameStart)
                {
                    GameSceneManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 1 && SRPGameSceneManager._gameStart)
                {
                    SRPGameSceneManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 2 && MemoryGameManager._gameStart)
                {
                    MemoryGameManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 3 && ColorGameSceneManager._gameStart)
                {
                    ColorGameSceneManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 4 && PairGameSceneManager._gameStart)
                {
                    PairGameSceneManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 5 && ClockGameManager._gameStart)
                {
                    // The clock game is the only mode that also pauses its background music here.
                    GameObject.Find("SoundController").GetComponent<SoundManager>().PauseBGM();
                    ClockGameManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 6 && ResoningGameManager._gameStart)
                {
                    ResoningGameManager._gameStart = false;
                    GamePause();
                }
                else if (_gameMode == 7 && ClassicTwoGameMainManager._gameStart)
                {
                    ClassicTwoGameMainManager._gameStart = false;
                    GamePause();
                }
            }
            // This runs in every focus-regained case, including right after the pause screen has
            // been opened.
            Time.timeScale = 1.0f;
        }
    }

    // Use this for initialization
    void Start()
    {
        // This must come before the getData calls below, which read from the manager it sets up.
        GlobalData.Instance.DataManagerInit();              //데이터 매니저 init
        _playCount = 0;
        // Sound on/off is restored from the integer stored under _soundState, the same key that
        // setSoundState writes.
        SoundManager._soundState = GlobalData.Instance._dataManger.getData("_soundState");
        _trainingState = false;
        _gamePlayState = false;
        SceneExitPopup.gameObject.SetActive(false);
        leftQuizResult.gameObject.SetActive(false);
        rightQuizResult.gameObject.SetActive(false);

        Utils.RandomInit();

        // Returning from a skin change reopens the skin shop over the menu. This path skips
        // analytics, the banner setup and Play Games activation, which only run on the normal
        // path.
        if (GlobalData.Instance._skinChange == true)
        {
            SceneMenu.GetComponent<MenuSceneManager>().MenuSceneActive();
            SkinShopSceneStateChange();
        }
        else
        {
            MenuSceneStateChange();

            googleAnalytics.StartSession();
            googleAnalytics.LogEvent("게임 Start", "MainMenu", "버튼 클릭", _playCount);
            _bannerObject.gameObject.SetActive(false);

            // Play Games is activated on every normal start, but sign-in is attempted only if
            // _googleLogin is already true. A successful sign-in schedules LoginCheck half a
            // second later.
            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();

            if (_googleLogin == true)
            {
                PlayGamesPlatform.Instance.localUser.Authenticate((bool success) =>
                {
                    if (success == true)
                    {
                        // The coroutine is started by name, so LoginCheck's StopCoroutine with the
                        // same name refers to it.
                        StartCoroutine("LoginCheck", 0.5f);
                    }
                });
            }
        }
    }

    //메뉴 씬 시작
    public void MenuSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().PlayTitleBGM();
        SceneMenu.GetComponent<MenuSceneManager>().MenuSceneActive();
    }

    //스킨 샵 씬 시작
    public void SkinShopSceneStateChange()
    {
        GlobalData.Instance._skinShopView = true;
        SceneSkinShop.GetComponent<SkinShopManager>().SkinShopSceneActive();

        // Index 0 to 3 reopens the basic, free, sea or crayon skin detail that was being viewed,
        // and other values leave the shop on its default view. _skinChange is cleared first so the
        // next entry to the shop takes the plain route.
        if (GlobalData.Instance._skinChange == true)
        {
            GlobalData.Instance._skinChange = false;
            if (GlobalData.Instance._detailViewSkineIndex == 0)
            {
                SceneSkinShop.GetComponent<SkinShopManager>().Button_BasicSkin();
            }
            else if (GlobalData.Instance._detailViewSkineIndex == 1)
            {
                SceneSkinShop.GetComponent<SkinShopManager>().Button_FreeSkin();
            }
            else if (GlobalData.Instance._detailViewSkineIndex == 2)
            {
                SceneSkinShop.GetComponent<SkinShopManager>().Button_SeaSkin();
            }
            else if (GlobalData.Instance._detailViewSkineIndex == 3)
            {
                SceneSkinShop.GetComponent<SkinShopManager>().Button_CreyonSkin();
            }
        }
    }

    //도움말 씬 시작
    public void HelpSceneStateChange()
    {
        SceneMenu.gameObject.SetActive(false);
        SceneHelp.GetComponent<HelpsceneManager>().HelpSceneActive();
    }

    //모드 선택 씬 시작
    public void ModeSceneStateChange()
    {
        // Unlike the game starts, this marks a menu popup as open by setting _popupState to true.
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = true;
        SceneModeSelect.GetComponent<ModeSelectManager>().ModeSelectSceneActive();
    }

    //구글 로그인 씬 시작
    public void GoogleLoginSceneStateChange()
    {
        SceneGoogleLogin.GetComponent<GoogleLoginManager>().GoogleLoginActive();
    }

    //게임 씬 시작
    public void GameSceneStateChange()
    {
        // Each game start follows the same order: stop the BGM, hide the menu, clear the popup
        // flag, mark the session as a single game rather than training, record the mode number
        // used by focus and result handling, then activate the game screen.
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 0;
        SceneGame.GetComponent<GameSceneManager>().GameSceneActive();
    }

    //공룡 씬 시작
    public void SRPGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 1;
        SceneSRPGame.GetComponent<SRPGameSceneManager>().GameSceneActive();
    }

    //기억 게임 시작
    public void MemoryGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 2;
        SceneMemoryGame.GetComponent<MemoryGameManager>().MemoryGameActive();
    }

    //색깔 게임 시작
    public void ColorGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 3;
        SceneColorGame.GetComponent<ColorGameSceneManager>().ColorGameSceneActive();
    }

    //짝 게임 시작
    public void PairGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 4;
        ScenePairGame.GetComponent<PairGameSceneManager>().PairGameSceneActive();
    }

    //시계 씬 시작
    public void ClockGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 5;
        SceneClockGame.GetComponent<ClockGameManager>().ClockGameActive();
    }

    //논리력 게임 시작
    public void ResoningGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 6;
        SceneResoningGame.GetComponent<ResoningGameManager>().ResoningGameActive();
    }

    //두뇌 개산 게임 시작
    public void ClassicTwoGameSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        _trainingState = false;
        _gameMode = 7;
        SceneClassicTwoGame.GetComponent<ClassicTwoGameMainManager>().ClassicTwoGameSceneActive();
    }

    //비주얼 트레이닝 씬 시작
    public void DailyTrainingSceneStateChange()
    {
        GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
        SceneMenu.gameObject.SetActive(false);
        MenuSceneManager._popupState = false;
        // This is the only start that sets _trainingState true. Its mode 100 matches no
        // focus-pause branch and falls through to the shared result screen.
        _trainingState = true;
        _gameMode = 100;
        SceneDailyTraining.GetComponent<DailyTrainingSceneManager>().DailyTrainingSceneActive();
    }

    //결과 Scene 전환
    public void ResultSceneStateChange()
    {
        // Clock (5) and reasoning (6) have their own result screens. Every other mode, including 7
        // and training's 100, uses the shared ResultScene.
        if(_gameMode == 5)
        {
            SceneClockResult.GetComponent<ClockResultManager>().ClockResultActive();
        }
        else if(_gameMode == 6)
        {
            SceneResoningResult.GetComponent<ResoningResultManager>().ResoningResultSceneActive();
        }
        else
        {
            SceneResult.GetComponent<ResultSceneManager>().RescultSceneActive();
        }
    }

    public void MenuSceneDestroy()
    {
    }

    //게임 일지 정지
    public void GamePause()
    {
        _pauseScene.PauseSceneActive();
    }

    //언어상태 호출
    private int getLanguage()
    {
        // Reads the language stored under _language, the same key that setLanguage writes
        // _languages to.
        return GlobalData.Instance._dataManger.getData("_language");
    }

    //언어설정
    public void setLanguage()
    {
        // Writes and saves in one step, unlike setData, which leaves saving to a later saveData
        // call.
        GlobalData.Instance._dataManger.setData("_language", _languages);
        GlobalData.Instance._dataManger.saveData();
    }

    //사운드 상태 설정
    public void setSoundState()
    {
        GlobalData.Instance._dataManger.setData("_soundState", SoundManager._soundState);
        GlobalData.Instance._dataManger.saveData();
    }

    //최고점수 가져오기
    public int getBestScore(string _name)
    {
        // This is the same lookup as getBestTime and getData; the key alone decides which stored
        // value is returned.
        return GlobalData.Instance._dataManger.getData(_name);
    }

    //최고기록 가져오기
    public int getBestTime(string _name)
    {
        return GlobalData.Instance._dataManger.getData(_name);
    }

    //데이터 세이브
    public void setData(string _name, int _value)
    {
        // Nothing is persisted here; call saveData afterwards to write the value out.
        GlobalData.Instance._dataManger.setData(_name, _value);
    }

    // 데이터 호출
    public int getData(string _name)
    {
        return GlobalData.Instance._dataManger.getData(_name);
    }

    // 데이터 강제 세이브
    public void saveData()
    {
        GlobalData.Instance._dataManger.saveData();
    }

    // 비주얼 트레이닝 점수 저장
    public void setBestScore(int _left, int _right, int _total)
    {
        // The three visual training scores are written together and then saved with a single call.
        GlobalData.Instance._dataManger.setData("_bestLeftScore", _left);
        GlobalData.Instance._dataManger.setData("_bestRightScore", _right);
        GlobalData.Instance._dataManger.setData("_bestTotalScore", _total);
        GlobalData.Instance._dataManger.saveData();
    }

    //배너광고 숨기기
    public void _bannerHide()
    {
        _bannerObject.hideBanner();
    }

    //배너광고 보여주기
    public void _bannerView(bool _align)
    {
        // Owning any of the free, sea or paper skins (stored value 1) suppresses the banner, and
        // the three result managers get _touchState set to true directly. Without any of those
        // skins, the banner is shown.
        if (GlobalData.Instance._dataManger.getData("_freeSkin") == 1 || GlobalData.Instance._dataManger.getData("_seaSkin") == 1 || GlobalData.Instance._dataManger.getData("_paperSkin") == 1)
        {
            ResultSceneManager._touchState = true;
            ClockResultManager._touchState = true;
            ResoningResultManager._touchState = true;
        }
        else
        {
            _bannerObject.viewBanner();
        }
    }

    //전면광고 보여주기
    public void _fullBannerView()
    {
        // Applies the same skin rule as _bannerView to the full-screen interstitial ad.
        if (GlobalData.Instance._dataManger.getData("_freeSkin") == 1 || GlobalData.Instance._dataManger.getData("_seaSkin") == 1 || GlobalData.Instance._dataManger.getData("_paperSkin") == 1)
        {
            ResultSceneManager._touchState = true;
            ClockResultManager._touchState = true;
            ResoningResultManager._touchState = true;
        }
        else
        {
            _bannerObject.InterstitialBannerView();
        }
    }

    // 로그인 체크
    IEnumerator LoginCheck(float time)
    {
        // Waits the given number of seconds, then updates the consecutive-day attendance streak
        // and reports the matching achievement. _attendance is 0 when nothing has been counted
        // yet, 1 to 14 for the current streak, and 100 once the streak is finished; at 100 the
        // outer check skips tracking entirely.
        yield return new WaitForSeconds(time);
        StopCoroutine("LoginCheck");
        if(_googleLogin == true && GlobalData.Instance._dataManger.getData("_attendance") < 100)
        {
            // The first day is recorded only if the DAY_1 report succeeds. A failed report leaves
            // _attendance at 0, so the next sign-in tries again.
            if (GlobalData.Instance._dataManger.getData("_attendance") == 0)
            {
                PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_1", 100.0f, (bool success) =>
                {
                    if (success == true)
                    {
                        GlobalData.Instance._dataManger.setData("_attendance", 1);
                        GlobalData.Instance._dataManger.setData("_nowDay", DateTime.Now.Day);
                        GlobalData.Instance._dataManger.setData("_nowMonth", DateTime.Now.Month);
                    }
                });
            }
            else
            {
                // A restart on the same stored day and month keeps the count unchanged.
                if (DateTime.Now.Day == GlobalData.Instance._dataManger.getData("_nowDay") && DateTime.Now.Month == GlobalData.Instance._dataManger.getData("_nowMonth"))
                {
                    // 같은 날 다시 시작: 출석 일수 유지
                }
                else if (DateTime.Now.Day == GlobalData.Instance._dataManger.getData("_nowDay") + 1 && DateTime.Now.Month == GlobalData.Instance._dataManger.getData("_nowMonth"))
                {
                    // Today is the day after the stored date in the same month, for example stored
                    // 14 March and today 15 March. The streak grows by one and today becomes the
                    // stored date.
                    GlobalData.Instance._dataManger.setData("_attendance", GlobalData.Instance._dataManger.getData("_attendance") + 1);
                    GlobalData.Instance._dataManger.setData("_nowDay", DateTime.Now.Day);
                    GlobalData.Instance._dataManger.setData("_nowMonth", DateTime.Now.Month);
                }
                else
                {
                    // On day 1 of a month, the streak can still continue if the stored date was
                    // the last day of the previous month.
                    if(DateTime.Now.Day == 1)
                    {
                        // 지난달 마지막 날 다음이면 연속 (12월 다음은 1월)
                        if (DateTime.Now.Month == GlobalData.Instance._dataManger.getData("_nowMonth") % 12 + 1 && DateTime.Now.AddDays(-1).Day == GlobalData.Instance._dataManger.getData("_nowDay"))
                        {
                            // For example, stored 31 December and today 1 January: 12 % 12 + 1 = 1
                            // matches the month and AddDays(-1).Day = 31 matches the day, so the
                            // count grows.
                            GlobalData.Instance._dataManger.setData("_attendance", GlobalData.Instance._dataManger.getData("_attendance") + 1);
                            GlobalData.Instance._dataManger.setData("_nowDay", DateTime.Now.Day);
                            GlobalData.Instance._dataManger.setData("_nowMonth", DateTime.Now.Month);
                        }
                        else
                        {
                            // Any other gap restarts the streak at 1 with today as the stored
                            // date.
                            GlobalData.Instance._dataManger.setData("_attendance", 1);
                            GlobalData.Instance._dataManger.setData("_nowDay", DateTime.Now.Day);
                            GlobalData.Instance._dataManger.setData("_nowMonth", DateTime.Now.Month);
                        }
                    }
                    else
                    {
                        // A date that is neither the stored day nor the day after it also restarts
                        // the streak at 1.
                        GlobalData.Instance._dataManger.setData("_attendance", 1);
                        GlobalData.Instance._dataManger.setData("_nowDay", DateTime.Now.Day);
                        GlobalData.Instance._dataManger.setData("_nowMonth", DateTime.Now.Month);
                    }
                }

                // The achievement for the updated count is reported right away, so a same-day
                // restart reports the current count again. A count of 1 reports nothing here, and
                // counts above 14 match no branch.
                if (GlobalData.Instance._dataManger.getData("_attendance") == 2)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_2", 100.0f, (bool success) =>
                    {
                        
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 3)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_3", 100.0f, (bool success) =>
                    {
                        
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 4)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_4", 100.0f, (bool success) =>
                    {
                        
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 5)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_5", 100.0f, (bool success) =>
                    {
                        
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 6)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_6", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 7)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_7", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 8)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_8", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 9)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_9", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 10)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_10", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 11)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_11", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 12)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_12", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 13)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_13", 100.0f, (bool success) =>
                    {
                    
                    });
                }
                else if (GlobalData.Instance._dataManger.getData("_attendance") == 14)
                {
                    PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DAY_14", 100.0f, (bool success) =>
                    {
                        if(success == true)
                        {
                            // The all-days achievement is reported only after DAY_14 succeeds, and
                            // only its own success sets _attendance to 100, which ends attendance
                            // tracking.
                            PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_ALL_DAYS", 100.0f, (bool allDaysSuccess) =>
                            {
                                if(allDaysSuccess == true)
                                {
                                    GlobalData.Instance._dataManger.setData("_attendance", 100);
                                }
                            });
                        }
                    });
                }

            }
        }
    }
}

/// <summary>
/// Creates one Des and one PrefsWrapper the first time each property is read and reuses them
/// afterwards. The wrapper keeps a reference back to this Master so it can reach the shared Des.
/// </summary>
public class Master
{
    // 이름
    public string masterName;
    private Des _des;
    private PrefsWrapper _playerPrefs;

    public Des des
    {
        get
        {
            // ?? creates the instance only while the field is still null, so later reads return
            // the same object.
            _des = _des ?? new Des();
            return _des;
        }
    }
    public PrefsWrapper playerPrefs
    {
        get
        {
            _playerPrefs = _playerPrefs ?? new PrefsWrapper(this);
            return _playerPrefs;
        }
    }

    // 암호화
    public class Des
    {
        /// <summary>
        /// 8 글자의 암호키.
        /// </summary>
        public string password = "CHANGEME";

        /// <summary>
        /// 암호화 (키는 클래스 선언시의 키를 사용한다.)
        /// </summary>
        /// <param name="text"></param>
        /// <returns>실패시 string.Empty</returns>
        public string Encode(string text)
        {
            return Encode(password, text);
        }

        /// <summary>
        /// 암호화
        /// </summary>
        /// <param name="password">8 글자의 키</param>
        /// <param name="text">암호화 할 텍스트</param>
        /// <returns>실패시 string.Empty</returns>
        public string Encode(string password, string text)
        {
            // Builds a DES transform whose key and IV both come from the ASCII bytes of password.
            // DES needs an 8-byte key, so any other length throws and the method returns
            // string.Empty. The UTF-8 bytes of the text pass through the encryptor into memory,
            // and the ciphertext comes back as Base64.
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.IV = des.Key = Encoding.ASCII.GetBytes(password);
                MemoryStream ms = new MemoryStream();
                CryptoStream cStream = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
                byte[] btResult = Encoding.UTF8.GetBytes(text);
                cStream.Write(btResult, 0, btResult.Length);
                // FlushFinalBlock writes the last padded block; without it, the final bytes would
                // be missing from ms.
                cStream.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch 
            { 
                return string.Empty;
            }
        }

        /// <summary>
        /// 복호화 (키는 클래스 선언시의 키를 사용한다.)
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string Decode(string text)
        {
            return Decode(password, text);
        }

        /// <summary>
        /// 복호화
        /// </summary>
        /// <param name="password">8 글자의 키</param>
        /// <param name="text">복호화 할 텍스트</param>
        /// <returns>실패시 string.Empty</returns>
        public string Decode(string password, string text)
        {
            // Reverses Encode with the same key and IV: the Base64 text is turned back into bytes
            // and run through the decryptor. Non-Base64 input, a different key or bad padding
            // throws, and every exception yields string.Empty.
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                des.IV = des.Key = Encoding.ASCII.GetBytes(password);
                MemoryStream ms = new MemoryStream();
                CryptoStream cStream = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                byte[] btResult = Convert.FromBase64String(text);
                cStream.Write(btResult, 0, btResult.Length);
                cStream.FlushFinalBlock();

                // GetBuffer can be longer than the data written, so only the first ms.Length bytes
                // are decoded as UTF-8.
                return Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
            }
            catch
            {
                return string.Empty;
            }
        }
    }

    //플레이어프렙스 암호화
    public class PrefsWrapper
    {
        /// <summary>
        /// This back-reference is used only to reach master.des for encoding and decoding.
        /// </summary>
        Master master;

        /// <summary>
        /// This key is used for every read and write through the wrapper and is separate from
        /// Des.password. Values stored here decode only with this same string.
        /// </summary>
        public string password = "CHANGEME";
        public PrefsWrapper(Master _master)
        {
            master = _master;
        }

        public void DeleteAll()
        {
            // Clears every PlayerPrefs entry, including ones not written through this wrapper.
            PlayerPrefs.DeleteAll();
        }

        public void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public float GetFloat(string key, float defaultValue = 0.0f)
        {
            // The default is converted to text and comes back through the same path as a stored
            // value before parsing. A stored value that decodes to string.Empty makes float.Parse
            // throw.
            string value = GetStringSecurity(key, defaultValue.ToString());

            return float.Parse(value);
        }

        public int GetInt(string key, int defaultValue = 0)
        {
            // For example, SetInt("k", 5) stores Encode("5"), and GetInt("k") decodes that back to
            // "5" and parses 5. A missing key returns defaultValue.
            string value = GetStringSecurity(key, defaultValue.ToString());

            return int.Parse(value);
        }

        public string GetString(string key, string defaultValue = "")
        {
            return GetStringSecurity(key, defaultValue);
        }

        public bool HasKey(string key)
        {
            // Only checks that the key exists, not that its stored value decodes.
            return PlayerPrefs.HasKey(key);
        }

        public void Save()
        {
            PlayerPrefs.Save();
        }

        public void SetFloat(string key, float value)
        {
            // Numbers are stored as their ToString text and encrypted like any other string.
            SetStringSecurity(key, value.ToString());
        }

        public void SetInt(string key, int value)
        {
            SetStringSecurity(key, value.ToString());
        }

        public void SetString(string key, string value)
        {
            SetStringSecurity(key, value);
        }

        string GetStringSecurity(string key, string defaultValue = "")
        {
            // A missing key returns defaultValue as is, without decoding. A present key is read as
            // a string and decoded with this wrapper's password.
            if (!PlayerPrefs.HasKey(key))
                return defaultValue;

            string value = PlayerPrefs.GetString(key, defaultValue);

            return master.des.Decode(password, value);
        }

        void SetStringSecurity(string key, string value)
        {
            // Every value is encoded before storing, so keys written here only ever hold Base64
            // ciphertext. If encoding fails, string.Empty is stored instead.
            string encodedText = master.des.Encode(password, value);
            PlayerPrefs.SetString(key, encodedText);
        }
    }
}
