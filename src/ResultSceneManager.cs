/*
 * Shows the end-of-round result panel and records the round's outcome. RescultSceneActive shows
 * the panel and picks the score widgets for MainGameManager._gameMode. It then loads the localized
 * title and calls init, which fills current and best scores from that mode's score source and
 * saves a new best. When the player is signed in to Google Play Games, init also reports
 * achievements and leaderboard scores. The shared _iTweenMove hash is only built in
 * RescultSceneActive, so the buttons that reuse it rely on that method having run first. The
 * static _touchState gates every button.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
public class ResultSceneManager : MonoBehaviour
{
	/// <summary>
	/// Overwritten on each activation from MainGameManager._languages; a value matching none of the
	/// three switch cases leaves whatever this field already held.
	/// </summary>
	public Language defaultLanguage;
	public  MainGameManager _mainGameManager;

	/// <summary>
	/// Score sources by _gameMode: 0 uses _scoreBoard, 1 _SRPscoreBoard, 2 _MscoreBoard, 3
	/// _ColorscoreBoard, 4 _PairscoreBoard and 7 _ClassicTwoscoreBoard. init and the leaderboard
	/// report read only the one matching the current mode.
	/// </summary>
	public GameScoreBoardController _scoreBoard;
	public GameScoreBoardController _SRPscoreBoard;
	public MemoryGameManager _MscoreBoard;
	public GameScoreBoardController _ColorscoreBoard;
	public PairGameSceneManager _PairscoreBoard;
	public GameScoreBoardController _ClassicTwoscoreBoard;

	/// <summary>
	/// Current-round labels; init writes them as plain integer text by concatenating with
	/// string.Empty.
	/// </summary>
	public UILabel Label_LeftScore;
	public UILabel Label_RightScore;
	public UILabel Label_TotalScore;

	/// <summary>
	/// Stored-best labels; on a new record init replaces them with the text of the current-round
	/// labels.
	/// </summary>
	public UILabel Label_Best_LeftScore;
	public UILabel Label_Best_RightScore;
	public UILabel Label_Best_TotalScore;
	
	public UILabel Label_Title;

	/// <summary>
	/// Left/right widgets that RescultSceneActive hides for modes 2 and 4, whose score sources
	/// supply only a total.
	/// </summary>
	public GameObject _Lbrain;
	public GameObject _RBrain;
	public GameObject _LScore;
	public GameObject _RScore;
	public GameObject _LBScore;
	public GameObject _RBScore;

	/// <summary>
	/// Slide options built in RescultSceneActive; Button_Play and Button_Menu change its position
	/// and oncomplete entries in place before reusing it.
	/// </summary>
	Hashtable _iTweenMove;
	/// <summary>
	/// Cleared by init on every result and set to true when a Google button sends a signed-out
	/// player to the login scene.
	/// </summary>
	public static bool _popupState = false;
	/// <summary>
	/// When false, all four Button_ methods return at once; RescultSceneActive sets it false on
	/// rounds that show the full-screen banner.
	/// </summary>
	public static bool _touchState;
	
	
	/// <summary>
	/// Entry point when a round ends. It marks gameplay stopped, sets widget visibility, prepares
	/// the slide-in hash and localizes the title. It then runs init, slides the panel to its local
	/// origin and chooses which banner to show from the play counter.
	/// </summary>
	public void RescultSceneActive(){
		MainGameManager._gamePlayState= false;
		gameObject.SetActive(true);
		// Modes 2 and 4 have no left/right split, so those six widgets are hidden; every other
		// mode shows all six.
		if(MainGameManager._gameMode == 2 || MainGameManager._gameMode == 4)
		{
			_Lbrain.gameObject.SetActive(false);
			_RBrain.gameObject.SetActive(false);
			_LScore.gameObject.SetActive(false);
			_RScore.gameObject.SetActive(false);
			_LBScore.gameObject.SetActive(false);
			_RBScore.gameObject.SetActive(false);
		}else
		{
			_Lbrain.gameObject.SetActive(true);
			_RBrain.gameObject.SetActive(true);
			_LScore.gameObject.SetActive(true);
			_RScore.gameObject.SetActive(true);
			_LBScore.gameObject.SetActive(true);
			_RBScore.gameObject.SetActive(true);
		}


		
		// Moves to the local origin with an expo ease and calls MoveComplete on this object when
		// done. Later slide-outs change only position and oncomplete, so they keep this ease and
		// timing.
		_iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true, "speed", 2000f, "time", .15f,"delay" , 0f, "easeType",iTween.EaseType.easeInOutExpo, "oncompletetarget", gameObject, "oncomplete", "MoveComplete" );
		// Maps the game's integer language setting onto the localization enum; only Korean,
		// English and Spanish are handled.
		switch(MainGameManager._languages)
		{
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
		// The file must be loaded before GetText, or the title would be read from the previously
		// loaded language.
		LanguageManager.LoadLanguageFile(defaultLanguage);
		Label_Title.text=LanguageManager.GetText("ResultText");
		// init runs after the language file is loaded and the title is set, so a record's title stays.
		init();
		
		// Starts after init so the panel slides in already filled with scores and, on a record,
		// the new-record title.
		iTween.MoveTo(gameObject,_iTweenMove);
		
		_touchState=true;
		// Every third count gets the full-screen banner and locks the buttons; for example counts
		// 3 and 6 show it, while 4 and 5 show the small banner with buttons enabled.
		if(MainGameManager._playCount%3 == 0)
		{
			_touchState=false;
			_mainGameManager._fullBannerView();
		}else
		{
			_touchState=true;
			_mainGameManager._bannerView(true);
		}
		// Incremented after the check, so the next activation tests the following count.
		MainGameManager._playCount++;
	}
	
	/// <summary>
	/// Fills the labels for the current mode, saves a new best and, when signed in, reports
	/// achievements and leaderboards. The Google Play calls are asynchronous; their callbacks
	/// update stored counters only on success, so a failed unlock is attempted again on a later
	/// qualifying round.
	/// </summary>
	void init (){
		// Hold stored achievement progress; they are only read inside the signed-in block.
		int classicStage = 0;
		int recognitionStage = 0;
		int differenceStage = 0;
		// Counts every shown result, whatever the mode or sign-in state.
		_mainGameManager.setData("_gameCount",_mainGameManager.getData("_gameCount")+1);
		_popupState = false;
		// Each mode branch follows the same steps: show current scores, show stored bests, then
		// replace the bests only if the new total is strictly higher. For example, total 120
		// against best 120 is no record, while 121 is one.
		if(MainGameManager._gameMode == 0)
		{
			Label_LeftScore.text =string.Empty + _scoreBoard.get_leftScore();
			Label_RightScore.text = string.Empty + _scoreBoard.get_rightScore();
			Label_TotalScore.text =string.Empty + _scoreBoard.get_totalScore();
			
			Label_Best_LeftScore.text =string.Empty + _mainGameManager.getBestScore("_bestLeftScore");
			Label_Best_RightScore.text =string.Empty + _mainGameManager.getBestScore("_bestRightScore");
			Label_Best_TotalScore.text =string.Empty + _mainGameManager.getBestScore("_bestTotalScore");
			
			// Left and right bests are saved as a set from the record round, not kept as separate
			// maxima. For example, a best of 80/40/120 beaten by 30/95/125 becomes 30/95/125,
			// lowering the stored left best.
			if(_scoreBoard.get_totalScore() > _mainGameManager.getBestScore("_bestTotalScore"))
			{
				_mainGameManager.setData("_bestLeftScore",_scoreBoard.get_leftScore());
				_mainGameManager.setData("_bestRightScore",_scoreBoard.get_rightScore());
				_mainGameManager.setData("_bestTotalScore",_scoreBoard.get_totalScore());
				// Saved once after all three keys are set, so the stored set stays together.
				_mainGameManager.saveData();
				
				// Copies the already formatted current text instead of reading the scores again.
				Label_Best_LeftScore.text =Label_LeftScore.text;
				Label_Best_RightScore.text =Label_RightScore.text;
				Label_Best_TotalScore.text =Label_TotalScore.text;
				// Replaces the title set in RescultSceneActive; this works because init runs after
				// that assignment.
				Label_Title.text=LanguageManager.GetText("NewResultText");
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
			}
		}else if(MainGameManager._gameMode == 1)
		{
			Label_LeftScore.text =string.Empty + _SRPscoreBoard.get_leftScore();
			Label_RightScore.text =string.Empty + _SRPscoreBoard.get_rightScore();
			Label_TotalScore.text =string.Empty + _SRPscoreBoard.get_totalScore();

			Label_Best_LeftScore.text =string.Empty + _mainGameManager.getBestScore("_SRPbestLeftScore");
			Label_Best_RightScore.text =string.Empty + _mainGameManager.getBestScore("_SRPbestRightScore");
			Label_Best_TotalScore.text =string.Empty + _mainGameManager.getBestScore("_SRPbestTotalScore");
			
			if(_SRPscoreBoard.get_totalScore() > _mainGameManager.getBestScore("_SRPbestTotalScore"))
			{
				_mainGameManager.setData("_SRPbestLeftScore",_SRPscoreBoard.get_leftScore());
				_mainGameManager.setData("_SRPbestRightScore",_SRPscoreBoard.get_rightScore());
				_mainGameManager.setData("_SRPbestTotalScore",_SRPscoreBoard.get_totalScore());
				_mainGameManager.saveData();
				
				Label_Best_LeftScore.text =Label_LeftScore.text;
				Label_Best_RightScore.text =Label_RightScore.text;
				Label_Best_TotalScore.text =Label_TotalScore.text;
				Label_Title.text=LanguageManager.GetText("NewResultText");
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
			}
		}else if(MainGameManager._gameMode == 2)
		{
			// Memory mode keeps a single total, so only the total labels and one best key are
			// used.
			Label_TotalScore.text =string.Empty + _MscoreBoard.get_totalScore();
			
			Label_Best_TotalScore.text =string.Empty + _mainGameManager.getBestScore("_MgameBestScore");
			
			if(_MscoreBoard.get_totalScore() > _mainGameManager.getBestScore("_MgameBestScore"))
			{
				_mainGameManager.setData("_MgameBestScore",_MscoreBoard.get_totalScore());
				_mainGameManager.saveData();
				
				Label_Best_TotalScore.text =Label_TotalScore.text;
				Label_Title.text=LanguageManager.GetText("NewResultText");
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
			}
		}else if(MainGameManager._gameMode == 3)
		{
			Label_LeftScore.text =string.Empty + _ColorscoreBoard.get_leftScore();
			Label_RightScore.text =string.Empty + _ColorscoreBoard.get_rightScore();
			Label_TotalScore.text =string.Empty + _ColorscoreBoard.get_totalScore();
			
			Label_Best_LeftScore.text =string.Empty + _mainGameManager.getBestScore("_ColorbestLeftScore");
			Label_Best_RightScore.text =string.Empty + _mainGameManager.getBestScore("_ColorbestRightScore");
			Label_Best_TotalScore.text =string.Empty + _mainGameManager.getBestScore("_ColorbestTotalScore");
			
			if(_ColorscoreBoard.get_totalScore() > _mainGameManager.getBestScore("_ColorbestTotalScore"))
			{
				_mainGameManager.setData("_ColorbestLeftScore",_ColorscoreBoard.get_leftScore());
				_mainGameManager.setData("_ColorbestRightScore",_ColorscoreBoard.get_rightScore());
				_mainGameManager.setData("_ColorbestTotalScore",_ColorscoreBoard.get_totalScore());
				_mainGameManager.saveData();
				
				Label_Best_LeftScore.text =Label_LeftScore.text;
				Label_Best_RightScore.text =Label_RightScore.text;
				Label_Best_TotalScore.text =Label_TotalScore.text;
				Label_Title.text=LanguageManager.GetText("NewResultText");
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
			}
		}else if(MainGameManager._gameMode == 4)
		{
			// Pair mode also tracks only a total, under its own best key.
			Label_TotalScore.text =string.Empty + _PairscoreBoard.get_totalScore();
			
			Label_Best_TotalScore.text =string.Empty + _mainGameManager.getBestScore("_PairbestTotalScore");
			
			if(_PairscoreBoard.get_totalScore() > _mainGameManager.getBestScore("_PairbestTotalScore"))
			{
				_mainGameManager.setData("_PairbestTotalScore",_PairscoreBoard.get_totalScore());
				_mainGameManager.saveData();
				
				Label_Best_TotalScore.text =Label_TotalScore.text;
				Label_Title.text=LanguageManager.GetText("NewResultText");
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
			}
		}else if(MainGameManager._gameMode == 7)
		{
			// Mode 7 has its own three best keys, separate from mode 0 even though both split left
			// and right.
			Label_LeftScore.text =string.Empty + _ClassicTwoscoreBoard.get_leftScore();
			Label_RightScore.text =string.Empty + _ClassicTwoscoreBoard.get_rightScore();
			Label_TotalScore.text =string.Empty + _ClassicTwoscoreBoard.get_totalScore();
			
			Label_Best_LeftScore.text =string.Empty + _mainGameManager.getBestScore("_ClassicTwobestLeftScore");
			Label_Best_RightScore.text =string.Empty + _mainGameManager.getBestScore("_ClassicTwobestRightScore");
			Label_Best_TotalScore.text =string.Empty + _mainGameManager.getBestScore("_ClassicTwobestTotalScore");
			
			if(_ClassicTwoscoreBoard.get_totalScore() > _mainGameManager.getBestScore("_ClassicTwobestTotalScore"))
			{
				_mainGameManager.setData("_ClassicTwobestLeftScore",_ClassicTwoscoreBoard.get_leftScore());
				_mainGameManager.setData("_ClassicTwobestRightScore",_ClassicTwoscoreBoard.get_rightScore());
				_mainGameManager.setData("_ClassicTwobestTotalScore",_ClassicTwoscoreBoard.get_totalScore());
				_mainGameManager.saveData();
				
				Label_Best_LeftScore.text =Label_LeftScore.text;
				Label_Best_RightScore.text =Label_RightScore.text;
				Label_Best_TotalScore.text =Label_TotalScore.text;
				Label_Title.text=LanguageManager.GetText("NewResultText");
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
			}
		}

		// Everything below runs only while signed in; signed-out rounds still save bests but
		// report nothing and leave the achievement counters and play counter untouched.
		if(MainGameManager._googleLogin){
			if(MainGameManager._gameMode == 0){
				// Persisted tier counters: 0 means nothing unlocked yet, and each successful
				// report raises the value to the next tier.
				classicStage = _mainGameManager.getData("_Achievements_classicScore");
				differenceStage = _mainGameManager.getData("_Achievements_differenceScore");
				// The else-if chain unlocks at most one tier per round. For example, a score of
				// 350 with classicStage == 0 reports only the 50-point tier, and the 100 tier needs another
				// round.
				if(classicStage < 4)
				{
					// Progress 100 reports the achievement as fully complete in one call.
					if(_scoreBoard.get_totalScore() >= 50 && classicStage == 0){
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_CLASSIC_SCORE_50",100, (bool success) => {
							if (success)
							{
								_mainGameManager.setData("_Achievements_classicScore",1);
							}
						});
					}else if(_scoreBoard.get_totalScore() >= 100 && classicStage == 1){
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_CLASSIC_SCORE_100",100, (bool success) => {
							if (success)
							{
								_mainGameManager.setData("_Achievements_classicScore",2);
							}
						});
					}else if(_scoreBoard.get_totalScore() >= 300 && classicStage == 2){
						// The master achievement is chained after the 300 tier succeeds, and the
						// stage jumps to 4 only when both reports succeed. That value also ends
						// the classicStage < 4 check.
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_CLASSIC_SCORE_300",100, (bool success) => {
							if (success)
							{
								GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_CLASSIC_MASTER",100, (bool masterSuccess) => {
									if (masterSuccess)
									{
										_mainGameManager.setData("_Achievements_classicScore",4);
									}
								});
							}
						});
					}
				}
				
				// Compares the absolute gap between left and right, tested both ways. For example,
				// 70 left and 35 right gives a gap of 35, which clears the 30 tier only at stage
				// 0. Like the score tiers, only the tier for the stored stage is checked each
				// round.
				if(differenceStage == 0 )
				{
					if(_scoreBoard.get_leftScore() - _scoreBoard.get_rightScore() >= 30 || _scoreBoard.get_rightScore() - _scoreBoard.get_leftScore() >= 30)
					{
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DIFFERENCE_30",100, (bool success) => {
							if (success)
							{
								_mainGameManager.setData("_Achievements_differenceScore",1);
							}
						});
					}
				}else if(differenceStage == 1 )
				{
					if(_scoreBoard.get_leftScore() - _scoreBoard.get_rightScore() >= 50 || _scoreBoard.get_rightScore() - _scoreBoard.get_leftScore() >= 50)
					{
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DIFFERENCE_50",100, (bool success) => {
							if (success)
							{
								_mainGameManager.setData("_Achievements_differenceScore",2);
							}
						});
					}
				}else if(differenceStage == 2 )
				{
					if(_scoreBoard.get_leftScore() - _scoreBoard.get_rightScore() >= 100 || _scoreBoard.get_rightScore() - _scoreBoard.get_leftScore() >= 100)
					{
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DIFFERENCE_100",100, (bool success) => {
							if (success)
							{
								GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DIFFERENCE_MASTER",100, (bool masterSuccess) => {
									if (masterSuccess)
									{
										_mainGameManager.setData("_Achievements_differenceScore",4);
									}
								});
							}
						});
					}
				}
				
				// Balance needs a total of at least 30 with equal halves, for example 20 and 20.
				// The flag key is shared with mode 1, so one unlock covers both modes.
				if(_mainGameManager.getData("_Achievements_balance") == 0 && _scoreBoard.get_totalScore() >= 30 && _scoreBoard.get_leftScore() == _scoreBoard.get_rightScore())
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_BALANCE",100, (bool success) => {
						if (success)
						{
							_mainGameManager.setData("_Achievements_balance",1);
						}
					});
				}
				
				// Unlocks on a total below 10; shares its flag with mode 1.
				if(_mainGameManager.getData("_Achievements_ding") == 0 && _scoreBoard.get_totalScore() < 10)
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DING",100, (bool success) => {
						if (success)
						{
							_mainGameManager.setData("_Achievements_ding",1);
						}
					});
				}
			}else if(MainGameManager._gameMode == 1){
				// Mirrors the mode 0 score tiers with the SRP score source and its own stage key;
				// mode 1 has no difference achievements.
				recognitionStage = _mainGameManager.getData("_Achievements_recognitionScore");
				if(recognitionStage < 4)
				{
					if(_SRPscoreBoard.get_totalScore() >= 50 && recognitionStage == 0){
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_RECOGNITION_SCORE_50",100, (bool success) => {
							if (success)
							{
								_mainGameManager.setData("_Achievements_recognitionScore",1);
							}
						});
					}else if(_SRPscoreBoard.get_totalScore() >= 100 && recognitionStage == 1){
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_RECOGNITION_SCORE_100",100, (bool success) => {
							if (success)
							{
								_mainGameManager.setData("_Achievements_recognitionScore",2);
							}
						});
					}else if(_SRPscoreBoard.get_totalScore() >= 300 && recognitionStage == 2){
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_RECOGNITION_SCORE_300",100, (bool success) => {
							if (success)
							{
								GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_RECOGNITION_MASTER",100, (bool masterSuccess) => {
									if (masterSuccess)
									{
										_mainGameManager.setData("_Achievements_recognitionScore",4);
									}
								});
							}
						});
					}
				}
				// Same balance rule as mode 0, read from the SRP score source.
				if(_mainGameManager.getData("_Achievements_balance") == 0 && _SRPscoreBoard.get_totalScore() >= 30 && _SRPscoreBoard.get_leftScore() == _SRPscoreBoard.get_rightScore())
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_BALANCE",100, (bool success) => {
						if (success)
						{
							_mainGameManager.setData("_Achievements_balance",1);
						}
					});
				}
				
				if(_mainGameManager.getData("_Achievements_ding") == 0 && _SRPscoreBoard.get_totalScore() < 10)
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_DING",100, (bool success) => {
						if (success)
						{
							_mainGameManager.setData("_Achievements_ding",1);
						}
					});
				}
			}
			// Signed-in rounds advance the play counter here as well as after the banner check in
			// RescultSceneActive, which changes which later rounds land on the every-third full
			// banner.
			MainGameManager._playCount++;
			// The counter covers every mode, but milestones match only exact values, so each tier
			// is reported on the single round the count reaches it. For example, count 10 reports
			// the 10 tier and count 11 reports nothing. Results are ignored except at 1000, where
			// the master achievement follows a successful report.
			_mainGameManager.setData("_Achievements_gamePlayCount",_mainGameManager.getData("_Achievements_gamePlayCount")+1);
			if(_mainGameManager.getData("_Achievements_gamePlayCount") == 1)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_1",100, (bool success) => {});
			}else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 10)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_10",100, (bool success) => {});
			}else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 100)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_100",100, (bool success) => {});
			}else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 300)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_300",100, (bool success) => {});
			}else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 500)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_500",100, (bool success) => {});
			}else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 1000)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_1000",100, (bool success) => {
					if (success)
					{
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_PLAY_COUNT_MASTER",100, (bool masterSuccess) => {});
					}
				});
			}
			
			// Sums the stored bests of modes 0 to 4, excluding the mode 7 best. It runs after this
			// round's possible save, so a new record is already included.
			int totalScore = _mainGameManager.getBestScore("_bestTotalScore") + _mainGameManager.getBestScore("_SRPbestTotalScore") + _mainGameManager.getBestScore("_MgameBestScore") + _mainGameManager.getBestScore("_ColorbestTotalScore")+ _mainGameManager.getBestScore("_PairbestTotalScore");
			
			// Per-mode boards receive this round's total, not the stored best.
			if(MainGameManager._gameMode == 0)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_scoreBoard.get_totalScore(),"LEADERBOARD_ID_CLASSIC", (bool success) => {});
			}else if(MainGameManager._gameMode == 1){
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_SRPscoreBoard.get_totalScore(),"LEADERBOARD_ID_RECOGNITION", (bool success) => {});
			}else if(MainGameManager._gameMode == 2){
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_MscoreBoard.get_totalScore(),"LEADERBOARD_ID_MEMORY", (bool success) => {});
			}else if(MainGameManager._gameMode == 3){
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_ColorscoreBoard.get_totalScore(),"LEADERBOARD_ID_COLOR", (bool success) => {});
			}else if(MainGameManager._gameMode == 4){
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_PairscoreBoard.get_totalScore(),"LEADERBOARD_ID_PAIR", (bool success) => {});
			}else if(MainGameManager._gameMode == 7){
				GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_ClassicTwoscoreBoard.get_totalScore(),"LEADERBOARD_ID_CLASSIC_TWO", (bool success) => {});
			}
			// Sent for every signed-in round, whatever the mode.
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (totalScore,"LEADERBOARD_ID_TOTAL", (bool success) => {});	
		}

	}
	
	/// <summary>
	/// Slides the panel up to y 480 using the shared hash, then ResultSceneDestroy hides it and
	/// restarts the current mode.
	/// </summary>
	public void Button_Play(){
		if(!_touchState)
			return;
		_iTweenMove["position"] = new Vector3( 0, 480, 0);
		_iTweenMove["oncomplete"] = "ResultSceneDestroy";
		iTween.MoveTo(gameObject,_iTweenMove);

	}
	
	/// <summary>
	/// Asks the current mode's scene and the main manager to switch to the menu right away, then
	/// slides the panel out. MenuSceneLoad only hides it afterwards. GameObject.Find returns only
	/// active objects, so each scene named here must be active at that moment.
	/// </summary>
	public void Button_Menu(){
		if(!_touchState)
			return;
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		if(MainGameManager._gameMode == 0)
		{
			GameObject.Find("04_Game").GetComponent<GameSceneManager>().MenuSceneLoad();
		}else if(MainGameManager._gameMode == 1){
			GameObject.Find("06_SRPGame").GetComponent<SRPGameSceneManager>().MenuSceneLoad();
		}else if(MainGameManager._gameMode == 2){
			GameObject.Find("07_MemoryGame").GetComponent<MemoryGameManager>().MenuSceneLoad();
		}else if(MainGameManager._gameMode == 3){
			GameObject.Find("11_ColorGame").GetComponent<ColorGameSceneManager>().MenuSceneLoad();
		}else if(MainGameManager._gameMode == 4){
			GameObject.Find("10_PairGame").GetComponent<PairGameSceneManager>().MenuSceneLoad();
		}else if(MainGameManager._gameMode == 7){
			GameObject.Find("08_ClassicTwoGame").GetComponent<ClassicTwoGameMainManager>().MenuSceneLoad();
		}
		// Runs for every mode, including modes with no branch above.
		GameObject.Find("GameManager").GetComponent<MainGameManager>().MenuSceneStateChange();
		
		_iTweenMove["position"] = new Vector3( 0, 480, 0);
		_iTweenMove["oncomplete"] = "MenuSceneLoad";
		iTween.MoveTo(gameObject,_iTweenMove);

	}
	
	/// <summary>
	/// Callback named by the slide-in hash's oncomplete entry; it does nothing.
	/// </summary>
	void MoveComplete(){
		
	}

	/// <summary>
	/// Plays the button sound and changes no state.
	/// </summary>
	void BannerClose(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
	}
	
	/// <summary>
	/// When signed out, records a login request with sub-state 1 and opens the login scene. When
	/// signed in, opens the leaderboard for the current mode. The cast needs Social.Active to be
	/// the Play Games platform. Mode 100 has a board here, but init reports no score for it.
	/// </summary>
	public void Button_GoogleGame_Rank(){
		if(!_touchState)
			return;
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		if(!MainGameManager._googleLogin)
		{
			_popupState = true;
			MainGameManager._loginScene = 1;
			MainGameManager._loginSubState = 1;
			_mainGameManager.GoogleLoginSceneStateChange();
		}else
		{
			if(MainGameManager._gameMode == 0)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_CLASSIC");
			}else if(MainGameManager._gameMode == 1)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_RECOGNITION");
			}else if(MainGameManager._gameMode == 2)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_MEMORY");
			}else if(MainGameManager._gameMode == 3)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_COLOR");
			}else if(MainGameManager._gameMode == 4)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PAIR");
			}else if(MainGameManager._gameMode == 7)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_CLASSIC_TWO");
			}else if(MainGameManager._gameMode == 100)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_MODE_100");
			}
		}
		
		
	}
	
	/// <summary>
	/// Takes the same login path as the rank button, but with sub-state 0, so the two requests can
	/// be told apart. When signed in, it shows the achievements screen.
	/// </summary>
	public void Button_GoogleGame_Achievements(){
		if(!_touchState)
			return;
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		if(!MainGameManager._googleLogin)
		{
			_popupState = true;
			MainGameManager._loginScene = 1;
			MainGameManager._loginSubState = 0;
			_mainGameManager.GoogleLoginSceneStateChange();
		}else{
			Social.ShowAchievementsUI();
		}
		
	}
	/// <summary>
	/// Slide-out callback for Button_Play: hides the banner and the panel, then calls RePlay on the
	/// active scene of the current mode. A mode with no branch here gets no restart.
	/// </summary>
	void ResultSceneDestroy(){
		_mainGameManager._bannerHide();
		gameObject.SetActive(false);
		if(MainGameManager._gameMode == 0)
		{
			GameObject.Find("04_Game").GetComponent<GameSceneManager>().RePlay();
		}else if(MainGameManager._gameMode == 1){
			GameObject.Find("06_SRPGame").GetComponent<SRPGameSceneManager>().RePlay();
		}else if(MainGameManager._gameMode == 2){
			GameObject.Find("07_MemoryGame").GetComponent<MemoryGameManager>().RePlay();
		}else if(MainGameManager._gameMode == 3){
			GameObject.Find("11_ColorGame").GetComponent<ColorGameSceneManager>().RePlay();
		}else if(MainGameManager._gameMode == 4){
			GameObject.Find("10_PairGame").GetComponent<PairGameSceneManager>().RePlay();
		}else if(MainGameManager._gameMode == 7){
			GameObject.Find("08_ClassicTwoGame").GetComponent<ClassicTwoGameMainManager>().RePlay();
		}
	}
	/// <summary>
	/// Slide-out callback for Button_Menu; the menu switch was already requested before the slide,
	/// so this only hides the banner and the panel.
	/// </summary>
	void MenuSceneLoad(){
		_mainGameManager._bannerHide();
		gameObject.SetActive(false);
	}
}
