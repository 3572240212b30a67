/*
 * Shows the result screen of a timed clock game. It loads the language and shows the play time,
 * the failure penalty and their sum. It keeps the lowest total as the best time and, when signed
 * in to Google Play Games, reports achievements and a leaderboard score. ClockResultActive fills
 * the labels through init, slides the panel in and picks the ad. The buttons reuse the same tween
 * hashtable to slide the panel up; its iTween callbacks then hide the banner and either restart
 * the clock game or just deactivate the panel.
 */
using UnityEngine;
using System.Collections;

using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class ClockResultManager : MonoBehaviour
{
	public Language defaultLanguage;

	public MainGameManager _mainGameManager;
	public ClockGameManager _clockGameManager;

	public UILabel Label_Title;
	public UILabel _resultTime;
	public UILabel _bestTime;

	public UILabel _gameTimeTitle;
	public UILabel _gameTime;
	public UILabel _failCount;
	public UILabel _failTime;

	/// <summary>
	/// Static flags: _popupState marks that the login scene was opened from this screen and is
	/// cleared by init, and every button returns at once while _touchState is false.
	/// </summary>
	public static bool _popupState = false;
	public static bool _touchState;

	private Hashtable _iTweenMove;

	public void ClockResultActive()
	{
		MainGameManager._gamePlayState = false;
		
		gameObject.SetActive(true);

		// A language value outside these three keeps the current defaultLanguage.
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
		
		LanguageManager.LoadLanguageFile(defaultLanguage);
		
		Label_Title.text = LanguageManager.GetText("ResultText");
		// init runs after the title is set, so a new record's title is not overwritten.
		init();
		
		_iTweenMove = iTween.Hash(
			"position", Vector3.zero,
			"islocal", true,
			"speed", 2000.0f,
			"time", 0.15f,
			"delay", 0.0f,
			"easeType", iTween.EaseType.easeInOutExpo,
			"oncompletetarget", gameObject,
			"oncomplete", string.Empty
			);
		iTween.MoveTo(gameObject, _iTweenMove);

		_touchState = true;
		// On every third play by _playCount, the full-screen ad shows and the buttons are locked;
		// otherwise a banner shows and the buttons work. When signed in, init has already raised
		// _playCount once before this check.
		if(MainGameManager._playCount % 3 == 0)
		{
			_touchState = false;
			_mainGameManager._fullBannerView();
		}
		else
		{
			_touchState = true;
			_mainGameManager._bannerView(true);
		}
		MainGameManager._playCount++;
	}
	
	private void init()
	{
		float _time = _clockGameManager.getGameTime();
		// Times are kept as whole hundredths of a second, truncated: 75.456 s gives 7545, so 1
		// minute and 15.45 seconds.
		int _timetemp = (int)(_time * 100);
		
		int _minute = (_timetemp / 100) / 60;
		int _secondesint = (_timetemp / 100) % 60;
		float _millisecond = (_timetemp % 100) / 100.0f;
		float _secondesfloat = _secondesint + _millisecond;
		
		// Each failure adds 40 seconds: 50 s with two failures totals 130 s, stored as 13000 and
		// shown as 2 minutes 10 seconds.
		float _totaltime = _clockGameManager.getGameTime() + (_clockGameManager.getFailCount()*40);
		int _totaltimetemp = (int)(_totaltime * 100);
		
		int _totalminute = (_totaltimetemp / 100) / 60;
		int _totalsecondesint = (_totaltimetemp / 100) % 60;
		float _totalmillisecond = (_totaltimetemp % 100) / 100.0f;
		float _totalsecondesfloat = _totalsecondesint + _totalmillisecond;
		
		_mainGameManager.setData("_gameCount", _mainGameManager.getData("_gameCount") + 1);
		_popupState = false;
		
		_gameTimeTitle.text = LanguageManager.GetText("ClockResulrtTime");
		
		if(_minute > 0)
		{
			_gameTime.text = _minute + LanguageManager.GetText("ClockMin") + _secondesfloat + LanguageManager.GetText("ClockSec");
		}
		else
		{
			_gameTime.text = _secondesfloat + LanguageManager.GetText("ClockSec");
		}
		_failCount.text = LanguageManager.GetText("ClockFail") + _clockGameManager.getFailCount();
		_failTime.text = _clockGameManager.getFailCount() + " X 40" + LanguageManager.GetText("ClockSec") + " = " + (_clockGameManager.getFailCount()*40) + LanguageManager.GetText("ClockSec");
		
		if(_totalminute > 0)
		{
			_resultTime.text = _totalminute + LanguageManager.GetText("ClockMin") + _totalsecondesfloat + LanguageManager.GetText("ClockSec");
		}
		else
		{
			_resultTime.text = _totalsecondesfloat + LanguageManager.GetText("ClockSec");
		}
		
		// Lower is better, and a stored best of 0 counts as no record, so the first result always
		// becomes the best.
		if(_totaltimetemp < _mainGameManager.getBestTime("_ClockGameBest") || _mainGameManager.getBestTime("_ClockGameBest") == 0)
		{
			_mainGameManager.setData("_ClockGameBest", _totaltimetemp);
			_mainGameManager.saveData();
			_bestTime.text = _resultTime.text;
			Label_Title.text = LanguageManager.GetText("NewResultText");
			
			GameObject.Find("SoundController").GetComponent<SoundManager>().SoundNewRecordPlay();
		}
		
		// Read back after a possible update so the best label shows the stored record in minute
		// and second form.
		int _besttimetemp = _mainGameManager.getBestTime("_ClockGameBest");
		
		int _bestminute = (_besttimetemp / 100) / 60;
		int _bestsecondesint = (_besttimetemp / 100) % 60;
		float _bestmillisecond = (_besttimetemp % 100) / 100.0f;
		float _bestsecondesfloat = _bestsecondesint + _bestmillisecond;
		
		long _uploadTime = 214;
		// The leaderboard gets whole seconds with the fraction dropped: 130.45 s uploads as 130.
		_uploadTime = (long)_totaltime;
		
		Debug.Log("_totalGameTime = " + _totaltime);
		Debug.Log("uploadTime = " + _uploadTime);
		
		if(_bestminute > 0)
		{
			_bestTime.text = _bestminute + LanguageManager.GetText("ClockMin") + _bestsecondesfloat + LanguageManager.GetText("ClockSec");
		}
		else
		{
			_bestTime.text = _bestsecondesfloat + LanguageManager.GetText("ClockSec");
		}

		/////////////////////////////// Google play Report

		if(MainGameManager._googleLogin == true)
		{
			MainGameManager._playCount++;
			
			_mainGameManager.setData("_Achievements_gamePlayCount", _mainGameManager.getData("_Achievements_gamePlayCount") + 1);
			
			// Play-count achievements unlock only when the count equals 1, 10, 100, 300, 500 or
			// 1000, so each is reported once as the count passes it.
			if(_mainGameManager.getData("_Achievements_gamePlayCount") == 1)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_1", 100f, (bool success) => {
				});
			}
			else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 10)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_2", 100f, (bool success) => {
				});
			}
			else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 100)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_3", 100f, (bool success) => {
				});
			}
			else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 300)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_4", 100f, (bool success) => {
				});
			}
			else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 500)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_5", 100f, (bool success) => {
				});
			}
			else if(_mainGameManager.getData("_Achievements_gamePlayCount") == 1000)
			{
				GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_6", 100f, (bool success) => {
					if(success == true)
					{
						// Reported only after the thousand-play achievement report succeeds.
						GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_ID_7", 100f, (bool test) => {
						});
					}
				});
			}

			// A score is submitted on every result while signed in, not only on a new best.
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(_uploadTime, "LEADERBOARD_ID_1", (bool success) => {
			});
		}

		/////////////////////////////// Google play Report

	}

	public void Button_Play()
	{
		if(_touchState == false)	return;
		
		// Needs ClockResultActive to have built _iTweenMove. Slides the panel up off the screen,
		// and then ResultSceneDestroy hides the banner and restarts the clock game.
		_iTweenMove["position"] = new Vector3(0.0f, 480.0f, 0.0f);
		_iTweenMove["oncomplete"] = "ResultSceneDestroy";
		iTween.MoveTo(gameObject, _iTweenMove);	
	}
	
	public void Button_Menu()
	{
		if(_touchState == false)	return;
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		// The clock game slides out and the main manager changes state before this panel leaves,
		// and MenuSceneLoad then hides it.
		GameObject.Find("12_ClockGame").GetComponent<ClockGameManager>().MenuSceneLoad();
		
		GameObject.Find("GameManager").GetComponent<MainGameManager>().MenuSceneStateChange();
		
		_iTweenMove["position"] = new Vector3(0.0f, 480.0f, 0.0f);
		_iTweenMove["oncomplete"] = "MenuSceneLoad";
		iTween.MoveTo(gameObject, _iTweenMove);	
	}
	
	public void Button_GoogleGame_Rank()
	{
		if(_touchState == false)	return;

		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

		// Without sign-in, the login scene opens instead; the rank button passes sub state 1 and
		// the achievements button passes 0.
		if(MainGameManager._googleLogin == false)
		{
			_popupState = true;
			
			///////////////////////// Google Scene
			MainGameManager._loginScene = 1;
			MainGameManager._loginSubState = 1;
			_mainGameManager.GoogleLoginSceneStateChange();
		}
		else
		{
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI ("LEADERBOARD_ID_2");
		}
	}
	
	public void Button_GoogleGame_Achievements()
	{
		if(_touchState == false)	return;
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		if(MainGameManager._googleLogin == false)
		{
			_popupState = true;
			
			///////////////////////// Google Scene
			MainGameManager._loginScene = 1;
			MainGameManager._loginSubState = 0;
			_mainGameManager.GoogleLoginSceneStateChange();
		}
		else
		{
			Social.ShowAchievementsUI();
		}
	}
	
	/// <summary>
	/// Reached by name as the iTween oncomplete callback set in Button_Play.
	/// </summary>
	private void ResultSceneDestroy()
	{
		_mainGameManager._bannerHide();
		
		this.gameObject.SetActive(false);
		GameObject.Find("12_ClockGame").GetComponent<ClockGameManager>().RePlay();
	}
	
	/// <summary>
	/// Callback for Button_Menu's slide; unlike ClockGameManager.MenuSceneLoad, it only hides the
	/// banner and this panel.
	/// </summary>
	private void MenuSceneLoad()
	{
		_mainGameManager._bannerHide();
		
		gameObject.SetActive(false);
	}
}
