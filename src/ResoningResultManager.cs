/*
 * Shows the reasoning game's result panel. ResoningResultSceneActive localizes the titles and
 * shows a full-screen or regular banner. It then slides the panel in, fills score, best, accuracy
 * and time, saves a new best, and reports the score to Google Play Games when signed in. Every
 * button does nothing while _touchState is false. Play and Menu reuse the tween hash built there,
 * so that method must have run first. They slide the panel up to y 480 and name ResultSceneDestroy
 * or MenuSceneLoad as the completion method, which hides the banner and deactivates the panel.
 * Rank and achievement buttons open a login scene when the player is not signed in.
 */
using UnityEngine;
using System.Collections;

public class ResoningResultManager : MonoBehaviour
{
    public Language defaultLanguage;

    public MainGameManager _mainGameManager;
	public ResoningGameManager _resoningGameManager;

    public UILabel _totalScore;
    public UILabel _bestScore;

    public UILabel _quizResult;
    public UILabel _quizTime;

    public UILabel _TitleQuizResult;
    public UILabel _TitleQuizTime;

    public UILabel _resultTitle;

    public static bool _touchState;

    private Hashtable _iTweenMove;
    public static bool _popupState = false;

    public void ResoningResultSceneActive()
    {
        // A language outside these three keeps the previous defaultLanguage.
        switch (MainGameManager._languages)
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

        _resultTitle.text = LanguageManager.GetText("ResultText");
        _TitleQuizResult.text = LanguageManager.GetText("ResoningResultAnswer");
        _TitleQuizTime.text = LanguageManager.GetText("ResoningResultTime");

        _touchState = true;

        // The count is tested before it is incremented. With _playCount 3 the full banner shows
        // and buttons stay blocked; with 4 the regular banner shows and buttons work.
        if (MainGameManager._playCount % 3 == 0) {
            _touchState = false;
            _mainGameManager._fullBannerView();
        } else {
            _touchState = true;
            _mainGameManager._bannerView(true);
        }
        MainGameManager._playCount++;

        gameObject.SetActive(true);
        // oncomplete starts empty. Play and Menu later overwrite position and oncomplete in this
        // same hash.
        _iTweenMove = iTween.Hash("position", Vector3.zero, "islocal", true, "speed", 2000f, "time", 0.15f,
                                 "delay", 0.0f, "easeType", iTween.EaseType.easeInOutExpo
                                 , "oncompletetarget", gameObject, "oncomplete", string.Empty);
        iTween.MoveTo(gameObject, _iTweenMove);

        _totalScore.text = "" + _resoningGameManager.getGameScore();
        // Only a strictly higher score changes the title and saves; a tie does not.
        if (_resoningGameManager.getGameScore() > _mainGameManager.getBestScore("_ResoningBest"))
        {
            _resultTitle.text = LanguageManager.GetText("NewResultText");
            _mainGameManager.setData("_ResoningBest", _resoningGameManager.getGameScore());
            _mainGameManager.saveData();
        }
        _bestScore.text = "" + _mainGameManager.getBestScore("_ResoningBest");

        // getQuizResult is scaled as a fraction: 0.857 gives 85.7, which is truncated to 85 and
        // shown as 85%.
        _quizResult.text = string.Format("{0:n0}%", (int)(_resoningGameManager.getQuizResult() * 100));
        _quizTime.text = string.Format("{0:0.00}s", _resoningGameManager.getQuizTime());

		if (MainGameManager._googleLogin){
            GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (_resoningGameManager.getGameScore (),
            	                                                    "YOUR_REASONING_SCORE_LEADERBOARD_ID",
            	                                                    (bool success) => {
				});
		}
    }

	public void Button_Play(){
		if (!_touchState)
			return;

		_iTweenMove["position"] = new Vector3 (0, 480, 0);
		_iTweenMove["oncomplete"] = "ResultSceneDestroy";
		iTween.MoveTo (gameObject, _iTweenMove);
	}

	public void Button_Menu(){
		if (!_touchState)
			return;

		GameObject.Find ("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		// The game manager's MenuSceneLoad and the menu state change run at once. This panel's own
		// MenuSceneLoad runs only after the slide-out, through the oncomplete name.
		_resoningGameManager.MenuSceneLoad ();
		_mainGameManager.MenuSceneStateChange ();

		_iTweenMove["position"] = new Vector3 (0, 480, 0);
		_iTweenMove["oncomplete"] = "MenuSceneLoad";
		iTween.MoveTo (gameObject, _iTweenMove);
	}

    public void Button_GoogleGame_Rank()
    {
        if (!_touchState)
            return;

        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

        if (!MainGameManager._googleLogin)
        {
            _popupState = true;

            // Rank uses login sub-state 1 and achievements use 0, both with login scene 1.
            MainGameManager._loginScene = 1;
            MainGameManager._loginSubState = 1;
            _mainGameManager.GoogleLoginSceneStateChange();
        }
        else
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_REASONING_RANK_LEADERBOARD_ID");
        }
    }

    public void Button_GoogleGame_Achievements()
    {
        if (!_touchState)
            return;

        GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

        if (!MainGameManager._googleLogin)
        {
            _popupState = true;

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
	/// iTween calls this by its name string, so renaming it breaks Button_Play.
	/// </summary>
	void ResultSceneDestroy(){
		_mainGameManager._bannerHide ();
		gameObject.SetActive(false);
		_resoningGameManager.RePlay ();
	}

	void MenuSceneLoad(){
		_mainGameManager._bannerHide ();
		gameObject.SetActive(false);
	}
}
