/*
 * Runs a daily training round that plays three mini-games back to back in a shuffled order, then
 * shows per-game and total scores. DailyTrainingSceneActive shuffles the order and scales the
 * panel in, and the tween's completion starts the first game. When a game's time runs out, its
 * DailyTrainingTimeManager calls nextGameSetting, which slides a loading text across the screen in
 * two chained tweens. nextGameStart then stores the score and either starts the next game or,
 * after the third, fills the result labels and raises saved bests. _gameMode, _gameScore and
 * _dailyCount carry the round across these callbacks, and init resets them.
 */
using UnityEngine;
using System.Collections;

public class DailyTrainingSceneManager : MonoBehaviour
{
	public UILabel _titleText;

	public Language defaultLanguage;

	public GameObject _loadingScene;
	public GameObject _resultScene;

	public MainGameManager gameManager;
	public GameSceneManager _classicGame;
	public SRPGameSceneManager _srpGame;
	public MemoryGameManager _memoryGame;
	public DailyTrainingTimeManager _classicTime;
	public DailyTrainingTimeManager _srpTime;
	public DailyTrainingTimeManager _memoryTime;

	public UILabel _label_Game_0_Score;
	public UILabel _label_Game_0_Best;

	public UILabel _label_Game_1_Score;
	public UILabel _label_Game_1_Best;
	
	public UILabel _label_Game_2_Score;
	public UILabel _label_Game_2_Best;
	
	public UILabel _label_Game_Total_Score;
	public UILabel _label_Game_Total_Best;

	public UISprite _Icon_Game_0;
	public UISprite _Icon_Game_1;
	public UISprite _Icon_Game_2;
	
	public GameObject _loadText;
	private Hashtable _itweenScale;
	private Hashtable _iTweenMove;

	/// <summary>
	/// Play order: _gameMode[i] is the game type (0, 1 or 2) played at position i, and it holds a
	/// permutation of 0 to 2 after init.
	/// </summary>
	private int[] _gameMode = new int[3];
	/// <summary>
	/// Scores are indexed by play position, not by game type.
	/// </summary>
	private int[] _gameScore = new int[3];
	/// <summary>
	/// Position of the game now running, 0 to 2.
	/// </summary>
	private int   _dailyCount;

	private int[] _bestScore = new int[3];

	
	public void DailyTrainingSceneActive ()
	{
		gameObject.SetActive(true);
		_resultScene.gameObject.SetActive(false);
		// The panel starts at zero scale so the tween below grows it into view.
		gameObject.GetComponent<Transform>().localScale = new Vector3 (0f, 0f, 0f);

		MainGameManager._gamePlayState = true;

		init ();
		// Any other language value leaves defaultLanguage at its previous value.
		switch (MainGameManager._languages) {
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
		_titleText.text = LanguageManager.GetText("DailyTraining");

		// On completion iTween sends ActiveAnimationDone to this object, which starts the first
		// game.
		_itweenScale = iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 5000f, "speed", 5f, "delay", 0f, "easeType", iTween.EaseType.linear, 
		                                 "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationDone");
		iTween.ScaleTo (gameObject, _itweenScale);
	}

	/// <summary>
	/// Resets the round to its first position and reshuffles the play order, so Button_Play can
	/// start a fresh round with it.
	/// </summary>
	void init(){

		_dailyCount = 0;

		for(int i=0; i<3; i++){
			_gameMode[i]=i;
		}

		int _random;
		int _temp;

		for(int i=0; i<3; i++){
			// Picks the swap partner evenly from positions i to 2, so it always stays in range and
			// every order is equally likely.
			_random = i+Utils.getRandomInt(0,3-i);
			_temp=_gameMode[i];
			_gameMode[i]=_gameMode[_random];
			_gameMode[_random] = _temp;
		}
	}

	void ActiveAnimationDone()
	{
		gameManager.MenuSceneDestroy();

		// Setting the global mode first lets each DailyTrainingTimeManager's Update tell which
		// game is live.
		MainGameManager._gameMode = _gameMode[_dailyCount];


		// The matching timer is reset before its game is activated.
		switch (_gameMode[_dailyCount]) {
		case 0:
			_classicTime.init();
			_classicGame.GameSceneActive();
			break;
		case 1:
			_srpTime.init();
			_srpGame.GameSceneActive();
			break;
		case 2:
			_memoryTime.init();
			_memoryGame.MemoryGameActive();
			break;
		}
	}

	/// <summary>
	/// First half of the between-game transition: the load text jumps to x = -800 and slides to the
	/// centre, and then timeOverHide runs.
	/// </summary>
	public void nextGameSetting(){

		_iTweenMove = iTween.Hash ("position", Vector3.zero, "islocal", true, "speed", 2000f, "time", 0.15f, "delay", 0f,
		                           "easeType", iTween.EaseType.easeInOutExpo, "oncompletetarget", gameObject, "oncomplete", "timeOverHide");
		_loadText.GetComponent<Transform>().localPosition = new Vector3(-800,0,0);
		_loadingScene.gameObject.SetActive(true);
		iTween.MoveTo (_loadText.gameObject, _iTweenMove);
	}

	public void timeOverHide(){
		// The same hashtable is reused, so speed, time and ease stay as set above. Only the
		// target, delay and callback change, which gives a one-second pause at the centre before
		// the text slides off to x = 800.
		_iTweenMove ["position"] = new Vector3(800f, 0f, 0f);
		_iTweenMove ["delay"] = 1f;
		_iTweenMove ["oncomplete"] = "nextGameStart";
		iTween.MoveTo (_loadText.gameObject, _iTweenMove);
	}

	public void nextGameStart(){

		_loadingScene.gameObject.SetActive(false);

		// With _dailyCount at 0 or 1 another game follows, and at 2 the round ends, so _dailyCount
		// never goes past 2.
		if (_dailyCount < 2) {
						switch (_gameMode [_dailyCount]) {
						case 0:
								// The score is read before the panel is hidden.
								_gameScore [_dailyCount] = _classicGame.scoreBoard.get_totalScore();
								_classicGame.HideGamePannel ();
								break;
						case 1:
								_gameScore [_dailyCount] = _srpGame.scoreBoard.get_totalScore();
								_srpGame.HideGamePannel ();
								break;
						case 2:
								_gameScore [_dailyCount] = _memoryGame._gameScore;
								_memoryGame.HideGamePannel ();
								break;
						}
						// For example, with order {2,0,1} the count becomes 1 after the memory
						// game at position 0, and the classic game starts next.
						_dailyCount ++;

						MainGameManager._gameMode = _gameMode [_dailyCount];


						switch (_gameMode [_dailyCount]) {
						case 0:
								_classicTime.init ();
								_classicGame.GameSceneActive ();
								break;
						case 1:
								_srpTime.init ();
								_srpGame.GameSceneActive ();
								break;
						case 2:
								_memoryTime.init ();
								_memoryGame.MemoryGameActive ();
								break;
						}
				} else {
			// Last game: its score is kept and its panel is not hidden here, so it stays under the
			// result scene.
			MainGameManager._gamePlayState = false;
						switch (_gameMode [_dailyCount]) {
						case 0:
								_gameScore [_dailyCount] = _classicGame.scoreBoard.get_totalScore();
								break;
						case 1:
								_gameScore [_dailyCount] = _srpGame.scoreBoard.get_totalScore();
								break;
						case 2:
								_gameScore [_dailyCount] = _memoryGame._gameScore;
								break;
						}


						// The total best is the sum of the three stored bests read before this
						// round raises them, so a new record shows in this label only on a later
						// round.
						_label_Game_Total_Best.text = "Best : " + (gameManager.getData("_Training_Classic_Best")+gameManager.getData("_Training_Cognitive_Best")+gameManager.getData("_Training_Memory_Best"));

						// Labels are picked by game type, not position. With order {1,2,0} and
						// scores {80,95,120}, game 0's label shows 120 and the total is 295. Each
						// Best label shows the stored value before it is raised.
						for(int i=0; i<3; i++){
							switch (_gameMode[i]) {
							case 0:
								_label_Game_0_Score.text = "Score : " + _gameScore[i];
								_label_Game_0_Best.text = "Best : " + gameManager.getData("_Training_Classic_Best");
								if(_gameScore[i]>gameManager.getData("_Training_Classic_Best")){
									gameManager.setData("_Training_Classic_Best",_gameScore[i]);
								}
								break;
							case 1:
								_label_Game_1_Score.text = "Score : " + _gameScore[i];
								_label_Game_1_Best.text = "Best : " + gameManager.getData("_Training_Cognitive_Best");
								if(_gameScore[i]>gameManager.getData("_Training_Cognitive_Best")){
									gameManager.setData("_Training_Cognitive_Best",_gameScore[i]);
								}
								break;
							case 2:
								_label_Game_2_Score.text = "Score : " + _gameScore[i];
								_label_Game_2_Best.text = "Best : " + gameManager.getData("_Training_Memory_Best");
								if(_gameScore[i]>gameManager.getData("_Training_Memory_Best")){
									gameManager.setData("_Training_Memory_Best",_gameScore[i]);
								}
								break;
							}
						}
						_label_Game_Total_Score.text = "Score : " + (_gameScore[0]+_gameScore[1]+_gameScore[2]);
						_resultScene.gameObject.SetActive(true);

						if(MainGameManager._googleLogin){
							// The round total is reported to Google Play Games only when signed
							// in, and the callback ignores the result.
							GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(_gameScore[0]+_gameScore[1]+_gameScore[2],"YOUR_LEADERBOARD_ID",(bool success) => {
						    });
						}

				}
	}

	/// <summary>
	/// Restarts from the result screen. It hides the last game's panel (_dailyCount is 2 here),
	/// reshuffles, and starts the first game straight away without the scale-in tween.
	/// </summary>
	public void Button_Play(){
		switch (_gameMode[_dailyCount]) {
		case 0:
			_classicGame.HideGamePannel();
			break;
		case 1:
			_srpGame.HideGamePannel();
			break;
		case 2:
			_memoryGame.HideGamePannel();
			break;
		}
		_resultScene.gameObject.SetActive(false);
		init();
		ActiveAnimationDone();
	}

	public void Button_Menu(){
		switch (_gameMode[_dailyCount]) {
		case 0:
			_classicGame.HideGamePannel();
			break;
		case 1:
			_srpGame.HideGamePannel();
			break;
		case 2:
			_memoryGame.HideGamePannel();
			break;
		}
		// This reuses the hashtable built in DailyTrainingSceneActive, which must have run first
		// or _itweenScale is null. The panel shrinks, and then SceneHideDone runs.
		_itweenScale ["scale"] = new Vector3 (0.1f,0.1f,0.1f);
		_itweenScale ["oncomplete"] = "SceneHideDone";
		iTween.ScaleTo (gameObject, _itweenScale);
	}

	void SceneHideDone()
	{
		MainGameManager._trainingState = false;
		gameObject.SetActive (false);
		gameManager.MenuSceneStateChange ();
	}

}
