/*
 * Runs a timed picture-matching quiz on a panel of 27 buttons drawn from 130 sprites, with hints
 * in Korean, English or Spanish. ResoningGameActive sets up the language, the tutorial and the
 * first quiz, then slides the panel in. Finishing that slide leads through the tutorial wait and
 * Button_Tutorial to the countdown controller. During play, Update drains a 60-second clock while
 * the static _gameStart is set. Each button tap goes to AnswerCheck, which scores it and, on a
 * hit, schedules QuizSetting for the next board. getGameScore, getQuizResult and getQuizTime
 * report the round's totals.
 */
using UnityEngine;
using System.Collections;

public class ResoningGameManager : MonoBehaviour {
	/// <summary>
	/// Set from MainGameManager._languages in ResoningGameActive and read by QuizSetting to choose
	/// which hint table fills the labels.
	/// </summary>
	public Language defaultLanguage = Language.Korean;

	public MainGameManager gameManager;
	public GameCountdownController	countDownController;
	public GameObject _timeOverScene;
	public PauseSceneManager _pauseScene;
	public GameObject _touchLabel;
	
	/// <summary>
	/// Button slot i shows _objectName[tempSuffle[i]], so only the first 27 entries of the shuffle
	/// are ever on screen.
	/// </summary>
	public ResoningButtonManager[] _resoningButton = new ResoningButtonManager[27];
	/// <summary>
	/// The 130 names come in groups of five colours per shape, in the same row order as the three
	/// hint tables, so one index picks both a sprite and its hint row. For example, rows 60 to 104
	/// are Number_1 to Number_9.
	/// </summary>
	private string[] _objectName = new string[]{"Arrow_LR_1_Blue","Arrow_LR_1_Green","Arrow_LR_1_Pirple","Arrow_LR_1_Red","Arrow_LR_1_Yellow",
		"Arrow_LR_2_Blue","Arrow_LR_2_Green","Arrow_LR_2_Pirple","Arrow_LR_2_Red","Arrow_LR_2_Yellow",
		"Arrow_LR_3_Blue","Arrow_LR_3_Green","Arrow_LR_3_Pirple","Arrow_LR_3_Red","Arrow_LR_3_Yellow",
		"Arrow_UD_1_Blue","Arrow_UD_1_Green","Arrow_UD_1_Pirple","Arrow_UD_1_Red","Arrow_UD_1_Yellow",
		"Arrow_UD_2_Blue","Arrow_UD_2_Green","Arrow_UD_2_Pirple","Arrow_UD_2_Red","Arrow_UD_2_Yellow",
		"Arrow_UD_3_Blue","Arrow_UD_3_Green","Arrow_UD_3_Pirple","Arrow_UD_3_Red","Arrow_UD_3_Yellow",
		"Hand_D_Blue","Hand_D_Green","Hand_D_Pirple","Hand_D_Red","Hand_D_Yellow",
		"Hand_L_Blue","Hand_L_Green","Hand_L_Pirple","Hand_L_Red","Hand_L_Yellow",
		"Hand_R_Blue","Hand_R_Green","Hand_R_Pirple","Hand_R_Red","Hand_R_Yellow",
		"Hand_U_Blue","Hand_U_Green","Hand_U_Pirple","Hand_U_Red","Hand_U_Yellow",
		"Heart_B_Blue","Heart_B_Green","Heart_B_Pirple","Heart_B_Red","Heart_B_Yellow",
		"Heart_S_Blue","Heart_S_Green","Heart_S_Pirple","Heart_S_Red","Heart_S_Yellow",
		"Number_1_Blue","Number_1_Green","Number_1_Pirple","Number_1_Red","Number_1_Yellow",
		"Number_2_Blue","Number_2_Green","Number_2_Pirple","Number_2_Red","Number_2_Yellow",
		"Number_3_Blue","Number_3_Green","Number_3_Pirple","Number_3_Red","Number_3_Yellow",
		"Number_4_Blue","Number_4_Green","Number_4_Pirple","Number_4_Red","Number_4_Yellow",
		"Number_5_Blue","Number_5_Green","Number_5_Pirple","Number_5_Red","Number_5_Yellow",
		"Number_6_Blue","Number_6_Green","Number_6_Pirple","Number_6_Red","Number_6_Yellow",
		"Number_7_Blue","Number_7_Green","Number_7_Pirple","Number_7_Red","Number_7_Yellow",
		"Number_8_Blue","Number_8_Green","Number_8_Pirple","Number_8_Red","Number_8_Yellow",
		"Number_9_Blue","Number_9_Green","Number_9_Pirple","Number_9_Red","Number_9_Yellow",
		"Round_1_Blue","Round_1_Green","Round_1_Pirple","Round_1_Red","Round_1_Yellow",
		"Round_2_Blue","Round_2_Green","Round_2_Pirple","Round_2_Red","Round_2_Yellow",
		"Round_3_Blue","Round_3_Green","Round_3_Pirple","Round_3_Red","Round_3_Yellow",
		"Star_B_Blue","Star_B_Green","Star_B_Pirple","Star_B_Red","Star_B_Yellow",
		"Star_S_Blue","Star_S_Green","Star_S_Pirple","Star_S_Red","Star_S_Yellow"};
	/// <summary>
	/// Each row holds colour, shape or direction, and count or variant, at the same index as
	/// _objectName. Column 2 is the part that QuizSetting may swap for an arithmetic hint.
	/// </summary>
	private string[,] _buttonHintKOR = new string[,]{
		{"파랑색","왼쪽, 오른쪽","1개"},{"녹색","왼쪽, 오른쪽","1개"},{"보라색","왼쪽, 오른쪽","1개"},{"빨강색","왼쪽, 오른쪽","1개"},{"노랑색","왼쪽, 오른쪽","1개"},
		{"파랑색","왼쪽, 오른쪽","2개"},{"녹색","왼쪽, 오른쪽","2개"},{"보라색","왼쪽, 오른쪽","2개"},{"빨강색","왼쪽, 오른쪽","2개"},{"노랑색","왼쪽, 오른쪽","2개"},
		{"파랑색","왼쪽, 오른쪽","3개"},{"녹색","왼쪽, 오른쪽","3개"},{"보라색","왼쪽, 오른쪽","3개"},{"빨강색","왼쪽, 오른쪽","3개"},{"노랑색","왼쪽, 오른쪽","3개"},
		{"파랑색","위, 아래","1개"},{"녹색","위, 아래","1개"},{"보라색","위, 아래","1개"},{"빨강색","위, 아래","1개"},{"노랑색","위, 아래","1개"},
		{"파랑색","위, 아래","2개"},{"녹색","위, 아래","2개"},{"보라색","위, 아래","2개"},{"빨강색","위, 아래","2개"},{"노랑색","위, 아래","2개"},
		{"파랑색","위, 아래","3개"},{"녹색","위, 아래","3개"},{"보라색","위, 아래","3개"},{"빨강색","위, 아래","3개"},{"노랑색","위, 아래","3개"},
		{"파랑색","손","아래"},{"녹색","손","아래"},{"보라색","손","아래"},{"빨강색","손","아래"},{"노랑색","손","아래"},
		{"파랑색","손","왼쪽"},{"녹색","손","왼쪽"},{"보라색","손","왼쪽"},{"빨강색","손","왼쪽"},{"노랑색","손","왼쪽"},
		{"파랑색","손","오른쪽"},{"녹색","손","오른쪽"},{"보라색","손","오른쪽"},{"빨강색","손","오른쪽"},{"노랑색","손","오른쪽"},
		{"파랑색","손","위"},{"녹색","손","위"},{"보라색","손","위"},{"빨강색","손","위"},{"노랑색","손","위"},
		{"파랑색","하트","큰 도형"},{"녹색","하트","큰 도형"},{"보라색","하트","큰 도형"},{"빨강색","하트","큰 도형"},{"노랑색","하트","큰 도형"},
		{"파랑색","하트","작은 도형"},{"녹색","하트","작은 도형"},{"보라색","하트","작은 도형"},{"빨강색","하트","작은 도형"},{"노랑색","하트","작은 도형"},
		{"파랑색","숫자","1"},{"녹색","숫자","1"},{"보라색","숫자","1"},{"빨강색","숫자","1"},{"노랑색","숫자","1"},
		{"파랑색","숫자","2"},{"녹색","숫자","2"},{"보라색","숫자","2"},{"빨강색","숫자","2"},{"노랑색","숫자","2"},
		{"파랑색","숫자","3"},{"녹색","숫자","3"},{"보라색","숫자","3"},{"빨강색","숫자","3"},{"노랑색","숫자","3"},
		{"파랑색","숫자","4"},{"녹색","숫자","4"},{"보라색","숫자","4"},{"빨강색","숫자","4"},{"노랑색","숫자","4"},
		{"파랑색","숫자","5"},{"녹색","숫자","5"},{"보라색","숫자","5"},{"빨강색","숫자","5"},{"노랑색","숫자","5"},
		{"파랑색","숫자","6"},{"녹색","숫자","6"},{"보라색","숫자","6"},{"빨강색","숫자","6"},{"노랑색","숫자","6"},
		{"파랑색","숫자","7"},{"녹색","숫자","7"},{"보라색","숫자","7"},{"빨강색","숫자","7"},{"노랑색","숫자","7"},
		{"파랑색","숫자","8"},{"녹색","숫자","8"},{"보라색","숫자","8"},{"빨강색","숫자","8"},{"노랑색","숫자","8"},
		{"파랑색","숫자","9"},{"녹색","숫자","9"},{"보라색","숫자","9"},{"빨강색","숫자","9"},{"노랑색","숫자","9"},
		{"파랑색","동그라미","1개"},{"녹색","동그라미","1개"},{"보라색","동그라미","1개"},{"빨강색","동그라미","1개"},{"노랑색","동그라미","1개"},
		{"파랑색","동그라미","2개"},{"녹색","동그라미","2개"},{"보라색","동그라미","2개"},{"빨강색","동그라미","2개"},{"노랑색","동그라미","2개"},
		{"파랑색","동그라미","3개"},{"녹색","동그라미","3개"},{"보라색","동그라미","3개"},{"빨강색","동그라미","3개"},{"노랑색","동그라미","3개"},
		{"파랑색","별","큰 도형"},{"녹색","별","큰 도형"},{"보라색","별","큰 도형"},{"빨강색","별","큰 도형"},{"노랑색","별","큰 도형"},
		{"파랑색","별","작은 도형"},{"녹색","별","작은 도형"},{"보라색","별","작은 도형"},{"빨강색","별","작은 도형"},{"노랑색","별","작은 도형"}
	};
	private string[,] _buttonHintENG = new string[,]{
		{"Blue","Left, Right","One"},{"Green","Left, Right","One"},{"Purple","Left, Right","One"},{"Red","Left, Right","One"},{"Yellow","Left, Right","One"},
		{"Blue","Left, Right","Two"},{"Green","Left, Right","Two"},{"Purple","Left, Right","Two"},{"Red","Left, Right","Two"},{"Yellow","Left, Right","Two"},
		{"Blue","Left, Right","Three"},{"Green","Left, Right","Three"},{"Purple","Left, Right","Three"},{"Red","Left, Right","Three"},{"Yellow","Left, Right","Three"},
		{"Blue","Up, Down","One"},{"Green","Up, Down","One"},{"Purple","Up, Down","One"},{"Red","Up, Down","One"},{"Yellow","Up, Down","One"},
		{"Blue","Up, Down","Two"},{"Green","Up, Down","Two"},{"Purple","Up, Down","Two"},{"Red","Up, Down","Two"},{"Yellow","Up, Down","Two"},
		{"Blue","Up, Down","Three"},{"Green","Up, Down","Three"},{"Purple","Up, Down","Three"},{"Red","Up, Down","Three"},{"Yellow","Up, Down","Three"},
		{"Blue","Hand","Down"},{"Green","Hand","Down"},{"Purple","Hand","Down"},{"Red","Hand","Down"},{"Yellow","Hand","Down"},
		{"Blue","Hand","Left"},{"Green","Hand","Left"},{"Purple","Hand","Left"},{"Red","Hand","Left"},{"Yellow","Hand","Left"},
		{"Blue","Hand","Right"},{"Green","Hand","Right"},{"Purple","Hand","Right"},{"Red","Hand","Right"},{"Yellow","Hand","Right"},
		{"Blue","Hand","Up"},{"Green","Hand","Up"},{"Purple","Hand","Up"},{"Red","Hand","Up"},{"Yellow","Hand","Up"},
		{"Blue","Heart","Big"},{"Green","Heart","Big"},{"Purple","Heart","Big"},{"Red","Heart","Big"},{"Yellow","Heart","Big"},
		{"Blue","Heart","Small"},{"Green","Heart","Small"},{"Purple","Heart","Small"},{"Red","Heart","Small"},{"Yellow","Heart","Small"},
		{"Blue","Number","1"},{"Green","Number","1"},{"Purple","Number","1"},{"Red","Number","1"},{"Yellow","Number","1"},
		{"Blue","Number","2"},{"Green","Number","2"},{"Purple","Number","2"},{"Red","Number","2"},{"Yellow","Number","2"},
		{"Blue","Number","3"},{"Green","Number","3"},{"Purple","Number","3"},{"Red","Number","3"},{"Yellow","Number","3"},
		{"Blue","Number","4"},{"Green","Number","4"},{"Purple","Number","4"},{"Red","Number","4"},{"Yellow","Number","4"},
		{"Blue","Number","5"},{"Green","Number","5"},{"Purple","Number","5"},{"Red","Number","5"},{"Yellow","Number","5"},
		{"Blue","Number","6"},{"Green","Number","6"},{"Purple","Number","6"},{"Red","Number","6"},{"Yellow","Number","6"},
		{"Blue","Number","7"},{"Green","Number","7"},{"Purple","Number","7"},{"Red","Number","7"},{"Yellow","Number","7"},
		{"Blue","Number","8"},{"Green","Number","8"},{"Purple","Number","8"},{"Red","Number","8"},{"Yellow","Number","8"},
		{"Blue","Number","9"},{"Green","Number","9"},{"Purple","Number","9"},{"Red","Number","9"},{"Yellow","Number","9"},
		{"Blue","Circle","One"},{"Green","Circle","One"},{"Purple","Circle","One"},{"Red","Circle","One"},{"Yellow","Circle","One"},
		{"Blue","Circle","Two"},{"Green","Circle","Two"},{"Purple","Circle","Two"},{"Red","Circle","Two"},{"Yellow","Circle","Two"},
		{"Blue","Circle","Three"},{"Green","Circle","Three"},{"Purple","Circle","Three"},{"Red","Circle","Three"},{"Yellow","Circle","Three"},
		{"Blue","Star","Big"},{"Green","Star","Big"},{"Purple","Star","Big"},{"Red","Star","Big"},{"Yellow","Star","Big"},
		{"Blue","Star","Small"},{"Green","Star","Small"},{"Purple","Star","Small"},{"Red","Star","Small"},{"Yellow","Star","Small"}
	};
	private string[,] _buttonHintSPA = new string[,]{
		{"Azul","izquierda, derecho","uno"},{"Verde","izquierda, derecho","uno"},{"Violáceo","izquierda, derecho","uno"},{"Rojo","izquierda, derecho","uno"},{"Amarillo","izquierda, derecho","uno"},
		{"Azul","izquierda, derecho","dos"},{"Verde","izquierda, derecho","dos"},{"Violáceo","izquierda, derecho","dos"},{"Rojo","izquierda, derecho","dos"},{"Amarillo","izquierda, derecho","dos"},
		{"Azul","izquierda, derecho","tres"},{"Verde","izquierda, derecho","tres"},{"Violáceo","izquierda, derecho","tres"},{"Rojo","izquierda, derecho","tres"},{"Amarillo","izquierda, derecho","tres"},
		{"Azul","arriba, abajo","uno"},{"Verde","arriba, abajo","uno"},{"Violáceo","arriba, abajo","uno"},{"Rojo","arriba, abajo","uno"},{"Amarillo","arriba, abajo","uno"},
		{"Azul","arriba, abajo","dos"},{"Verde","arriba, abajo","dos"},{"Violáceo","arriba, abajo","dos"},{"Rojo","arriba, abajo","dos"},{"Amarillo","arriba, abajo","dos"},
		{"Azul","arriba, abajo","tres"},{"Verde","arriba, abajo","tres"},{"Violáceo","arriba, abajo","tres"},{"Rojo","arriba, abajo","tres"},{"Amarillo","arriba, abajo","tres"},
		{"Azul","mano","abajo"},{"Verde","mano","abajo"},{"Violáceo","mano","abajo"},{"Rojo","mano","abajo"},{"Amarillo","mano","abajo"},
		{"Azul","mano","izquierda"},{"Verde","mano","izquierda"},{"Violáceo","mano","izquierda"},{"Rojo","mano","izquierda"},{"Amarillo","mano","izquierda"},
		{"Azul","mano","derecho"},{"Verde","mano","derecho"},{"Violáceo","mano","derecho"},{"Rojo","mano","derecho"},{"Amarillo","mano","derecho"},
		{"Azul","mano","arriba"},{"Verde","mano","arriba"},{"Violáceo","mano","arriba"},{"Rojo","mano","arriba"},{"Amarillo","mano","arriba"},
		{"Azul","corazón","grande"},{"Verde","corazón","grande"},{"Violáceo","corazón","grande"},{"Rojo","corazón","grande"},{"Amarillo","corazón","grande"},
		{"Azul","corazón","pequeño"},{"Verde","corazón","pequeño"},{"Violáceo","corazón","pequeño"},{"Rojo","corazón","pequeño"},{"Amarillo","corazón","pequeño"},
		{"Azul","número","1"},{"Verde","número","1"},{"Violáceo","número","1"},{"Rojo","número","1"},{"Amarillo","número","1"},
		{"Azul","número","2"},{"Verde","número","2"},{"Violáceo","número","2"},{"Rojo","número","2"},{"Amarillo","número","2"},
		{"Azul","número","3"},{"Verde","número","3"},{"Violáceo","número","3"},{"Rojo","número","3"},{"Amarillo","número","3"},
		{"Azul","número","4"},{"Verde","número","4"},{"Violáceo","número","4"},{"Rojo","número","4"},{"Amarillo","número","4"},
		{"Azul","número","5"},{"Verde","número","5"},{"Violáceo","número","5"},{"Rojo","número","5"},{"Amarillo","número","5"},
		{"Azul","número","6"},{"Verde","número","6"},{"Violáceo","número","6"},{"Rojo","número","6"},{"Amarillo","número","6"},
		{"Azul","número","7"},{"Verde","número","7"},{"Violáceo","número","7"},{"Rojo","número","7"},{"Amarillo","número","7"},
		{"Azul","número","8"},{"Verde","número","8"},{"Violáceo","número","8"},{"Rojo","número","8"},{"Amarillo","número","8"},
		{"Azul","número","9"},{"Verde","número","9"},{"Violáceo","número","9"},{"Rojo","número","9"},{"Amarillo","número","9"},
		{"Azul","círculo","uno"},{"Verde","círculo","uno"},{"Violáceo","círculo","uno"},{"Rojo","círculo","uno"},{"Amarillo","círculo","uno"},
		{"Azul","círculo","dos"},{"Verde","círculo","dos"},{"Violáceo","círculo","dos"},{"Rojo","círculo","dos"},{"Amarillo","círculo","dos"},
		{"Azul","círculo","tres"},{"Verde","círculo","tres"},{"Violáceo","círculo","tres"},{"Rojo","círculo","tres"},{"Amarillo","círculo","tres"},
		{"Azul","estrella","grande"},{"Verde","estrella","grande"},{"Violáceo","estrella","grande"},{"Rojo","estrella","grande"},{"Amarillo","estrella","grande"},
		{"Azul","estrella","pequeño"},{"Verde","estrella","pequeño"},{"Violáceo","estrella","pequeño"},{"Rojo","estrella","pequeño"},{"Amarillo","estrella","pequeño"}
	};
	/// <summary>
	/// Row r lists eight expressions that each equal r + 1; row 0 is all results of 1 and row 8 all
	/// results of 9. QuizSetting picks the row with (_answerIndex - 60) / 5, which maps each
	/// five-colour number group to its value.
	/// </summary>
	private string[,] _numberHint = new string[,]{
		{"9-8","8-7","7-6","6-5","5-4","4-3","3-2","2-1"},
		{"9-7","8-6","7-5","6-4","5-3","4-2","3-1",  "1+1"},
		{"9-6","8-5","7-4","6-3","5-2","4-1","1+2",  "2+1"},
		{"9-5","8-4","7-3","6-2","5-1","1+3","2+2",  "3+1"},
		{"9-4","8-3","7-2","6-1","1+4","2+3","3+2",  "4+1"},
		{"9-3","8-2","7-1","1+5","2+4","3+3","4+2",  "5+1"},
		{"9-2","8-1","1+6","2+5","3+4","4+3","5+2",  "6+1"},
		{"9-1","1+7","2+6","3+5","4+4","5+3","6+2",  "7+1"},
		{"1+8","2+7","3+6","4+5","5+4","6+3","7+2",  "8+1"}
	};

	private bool	_tutorialState = true;
	/// <summary>
	/// While true, CountDownActive shows the tutorial and waits for a touch. Once Button_Tutorial
	/// clears it, CountDownActive goes straight to the countdown.
	/// </summary>
	private bool	_tutorialScene = true;
	/// <summary>
	/// Blocks Button_Tutorial until TouchAnyKey has waited its delay, so an early tap cannot skip
	/// the tutorial text.
	/// </summary>
	private bool	_tutorialTouch = false;
	
	/// <summary>
	/// Gates the clock and the Android back key in Update. It is cleared by a correct answer, a
	/// pause, the menu, the result scene and time over, and set again by newQuiz.
	/// </summary>
	public static bool	_gameStart = false;
	/// <summary>
	/// Gates AnswerCheck. QuizSetting sets it and a correct answer clears it, so taps during the
	/// 0.5 s change of board are ignored.
	/// </summary>
	public static bool	_touchState;
	
	public GameObject		tutorialScene;
	public UILabel		_tutorial_Title;
	public UILabel		_tutorial_Info;

	public UISprite			_gageTime;	
	public UILabel		_scoreLabel;
	
	/// <summary>
	/// Length of a round in seconds. Each correct answer adds 0.5 s, but the clock is capped at
	/// this value.
	/// </summary>
	private float		MAXTIME = 60f;
	private float		_gameTime = 60f;
	/// <summary>
	/// Counts correct answers and serves as the index of the current quiz into quizResult and
	/// quizTime.
	/// </summary>
	private int 		quizCount = 0;
	/// <summary>
	/// Counts consecutive correct answers. Any wrong tap resets it to 0.
	/// </summary>
	private int 		comboCount = 0;
	private int 		_gameScore = 0;
	/// <summary>
	/// Row into _objectName and the hint tables. During the tutorial it is fixed at 50, the first
	/// Heart_B row.
	/// </summary>
	private int			_answerIndex = 0;
	private string		_tempNumberHint;
		
	/// <summary>
	/// A permutation of 0..129 built fresh for each quiz. Its first 27 entries decide which sprite
	/// each button shows.
	/// </summary>
	private int[] 		tempSuffle = new int[130];
	
	private Hashtable 	_iTweenMove;
	private Hashtable 	_itweenShake;
	
	public UILabel			_hint_0;
	public UILabel			_hint_1;
	public UILabel			_hint_2;
	public UILabel			_hint_3;
	public UILabel			_tutoHint_0;
	
	public QuizRightResult _resultRight;
	
	/// <summary>
	/// quizResult[i] counts every tap on quiz i, wrong ones plus the final correct one. quizTime[i]
	/// holds the seconds taken to solve quiz i.
	/// </summary>
	private int[] quizResult = new int[100];
	private float[] quizTime = new float[100];
	/// <summary>
	/// Grows with the clock while the round runs and resets on each correct answer, so it measures
	/// time per quiz.
	/// </summary>
	private float tempGameAnswerTime = 0;
	
	public static bool _countState = true; 

	
	void Update () 
	{
		// Nothing here runs during the tutorial, the countdown, pauses or the pause between
		// quizzes.
		if(_gameStart)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					_gameStart = false;
					GamePauseState();
				}
			}
			// In training mode neither the clock nor the answer timer moves, so the round never
			// ends by time.
			if(!MainGameManager._trainingState)
			{
				_gameTime -= Time.deltaTime;
				// The expression reduces to _gameTime / MAXTIME, so 45 s left gives a gauge fill
				// of 0.75.
				_gageTime.fillAmount = (MAXTIME - (MAXTIME - _gameTime)) / MAXTIME;	
				tempGameAnswerTime += Time.deltaTime;
				
				if(_gameTime <= 0)
				{
					// _gameStart is cleared before TimeOver starts, which stops the clock so the
					// coroutine is not started again on the next frame.
					_gameStart = false;
					_timeOverScene.gameObject.SetActive(true);
					StartCoroutine("TimeOver", 1.5f);
				}
			}
		}
	}
	
	/// <summary>
	/// This is the entry point for a new session. It hands each button its slot index, resets the
	/// tutorial flags, localizes the labels and tutorial example, and builds both tween tables.
	/// Init then lays out the first board before the panel is activated and slid to its local
	/// origin.
	/// </summary>
	public void ResoningGameActive()
	{
		for(int index=0; index<27; index++)
		{	
			_resoningButton[index].ButtonCreated(index);
		}
		_touchLabel.gameObject.SetActive(false);
		_tutorialScene = true;
		_tutorialTouch = false;
		_gameStart = false;
		_touchState = false;
		_tutorialState = true;
		tutorialScene.gameObject.SetActive(true);
		_answerIndex = 50;
		// If _languages matches none of the three cases, defaultLanguage keeps its previous value
		// and the touch label and tutorial hint are left unchanged.
		switch (MainGameManager._languages)
		{
		case (int)MainGameManager.Languages.Korean://Korean
			defaultLanguage = Language.Korean;
			_touchLabel.GetComponent<UILabel>().text				= "화면을 터치하면 게임이 시작됩니다.";
			_tutoHint_0.text = _buttonHintKOR[_answerIndex, 0] + "          " + _buttonHintKOR[_answerIndex, 1] + "          " + _buttonHintKOR[_answerIndex, 2];
			break;
		case (int)MainGameManager.Languages.English://English
			defaultLanguage = Language.English;
			_touchLabel.GetComponent<UILabel>().text				= "Touch the Screen to Start.";
			_tutoHint_0.text = _buttonHintENG[_answerIndex, 0] + "          " + _buttonHintENG[_answerIndex, 1] + "          " + _buttonHintENG[_answerIndex, 2];
			break;
		case (int)MainGameManager.Languages.Spanish://Spanish
			defaultLanguage = Language.Español;
			_touchLabel.GetComponent<UILabel>().text				= "Toca la pantalla para Iniciar";
			_tutoHint_0.text = _buttonHintSPA[_answerIndex, 0] + "          " + _buttonHintSPA[_answerIndex, 1] + "          " + _buttonHintSPA[_answerIndex, 2];
			break;
		}
		LanguageManager.LoadLanguageFile(defaultLanguage);
		_tutorial_Title.text = LanguageManager.GetText("ModeResoning");
		_tutorial_Info.text = LanguageManager.GetText("ResoningTutoInfo");
		
		// The two tween tables are rebuilt on every activation. This restores the move's target
		// and its ActiveAnimationComplete callback after MenuSceneLoad has overwritten them.
		_itweenShake	= iTween.Hash("amount", Vector3.zero, "time", 0.15f, 		"islocal", true, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "ShakeAnimationComplete");
		_iTweenMove		= iTween.Hash("position", Vector3.zero, "islocal", true, 	"speed", 2000f, "time", 0.15f, "delay", 0f, 					"easeType", iTween.EaseType.easeInOutExpo, "oncompletetarget", gameObject, "oncomplete", "ActiveAnimationComplete");
		
		Init();
		
		gameObject.SetActive(true);
		iTween.MoveTo (gameObject, _iTweenMove);
	}
	
	/// <summary>
	/// Resets score, clock, combo and per-quiz statistics, then deals the first board.
	/// ResoningGameActive and RePlay both call it, and the clock stays stopped until something sets
	/// _gameStart.
	/// </summary>
	public void Init()
	{
		quizCount = 0;
		comboCount = 0;
		_gameScore = 0;
		
		_gameTime = MAXTIME;
		_gageTime.fillAmount 	= 1f;
		tempGameAnswerTime = 0;
		
		_scoreLabel.text = "" + _gameScore;
		
		_countState = true;
		// The per-quiz stats hold 100 quizzes to start with, indexed by quizCount.
		for(int index=0; index<quizResult.Length; index++)
		{
			// The arrays are not shrunk back, so after a long round this clears all their grown
			// slots. getQuizResult and getQuizTime rely on these slots being zero, since they stop
			// at the first zero entry.
			quizTime[index] = 0;
			quizResult[index] = 0;
		}
		
		MainGameManager._gamePlayState = true;
		QuizSetting();
	}
	

	/// <summary>
	/// Picks the answer row, shuffles the row indices, and makes sure the answer sits on one of the
	/// 27 visible buttons. It then builds the hint text and reopens taps.
	/// </summary>
	private void QuizSetting()
	{
		bool answerOnBoard;
		_answerIndex = Utils.getRandomInt(0, 130);
		
		for(int i=0;i<130;i++)
		{
			tempSuffle[i] = i;
		}
		
		// Swapping keeps the array a permutation, so no row index appears twice on the board.
		for(int i=0;i<130;i++)
		{
			int randomIndex = Utils.getRandomInt(0, 130);
			
			int tempindex = tempSuffle[i];
			tempSuffle[i] = tempSuffle[randomIndex];
			tempSuffle[randomIndex] = tempindex;
		}
		
		answerOnBoard = false;
		for(int index=0; index<27; index++)
		{	
			if(tempSuffle[index] == _answerIndex)	
			{
				answerOnBoard = true;
				
			}
		}
		
		// Overwriting one random visible slot puts the answer on the board exactly once. The row
		// that was there drops out of this board.
		if(!answerOnBoard)
		{
			tempSuffle[Utils.getRandomInt(0, 27)] = _answerIndex;
		}
		for(int index=0; index<27; index++)
		{	
			// Runs only after tempSuffle is final for this quiz.
			_resoningButton[index].ButtonInit();
		}
		
		//숫자 게임 힌트
		if(quizCount >= 8 && _answerIndex >= 60 && _answerIndex <= 104)
		{
			_tempNumberHint = _numberHint[(_answerIndex - 60) / 5, Utils.getRandomInt(0, 8)];
		}
		else
		{
			switch(defaultLanguage)
			{
			case Language.Korean:
				_tempNumberHint = _buttonHintKOR[_answerIndex, 2];
				break;
			case Language.English:
				_tempNumberHint = _buttonHintENG[_answerIndex, 2];
				break;
			case Language.Español:
				_tempNumberHint = _buttonHintSPA[_answerIndex, 2];
				break;
			}
		}
		switch(defaultLanguage)
		{
		case Language.Korean:
			_hint_0.text = _buttonHintKOR[_answerIndex, 0] + "          " + _buttonHintKOR[_answerIndex, 1] + "          " + _tempNumberHint;
			break;
		case Language.English:
			_hint_0.text = _buttonHintENG[_answerIndex, 0] + "          " + _buttonHintENG[_answerIndex, 1] + "          " + _tempNumberHint;
			break;
		case Language.Español:
			_hint_0.text = _buttonHintSPA[_answerIndex, 0] + "          " + _buttonHintSPA[_answerIndex, 1] + "          " + _tempNumberHint;
			break;
		}
		
		// _hint_2 draws its own column, so it may show a different expression than _hint_0. In
		// every other case _hint_2 keeps its old text.
		if(quizCount >= 8 && _answerIndex >= 60 && _answerIndex <= 104)
		{
			_hint_2.text = _numberHint[(_answerIndex - 60) / 5, Utils.getRandomInt(0, 8)];
		}
		
		_touchState = true;
	}
	
	/// <summary>
	/// Maps a button slot to the name of the sprite it shows on the current board.
	/// </summary>
	public string _spriteName(int _index)
	{
		return _objectName[tempSuffle[_index]];
	}
	
	/// <summary>
	/// Scores one tap. A hit adds 0.5 s to the clock, records the solve time, stops the clock,
	/// raises the combo and score, and schedules the next board. A miss counts the tap and resets
	/// the combo, costs no time, and leaves taps open.
	/// </summary>
	public void AnswerCheck(int _index)
	{
		if(_touchState)
		{
			if(tempSuffle[_index] == _answerIndex)	
			{
				print("tempGameAnswerTime = " + tempGameAnswerTime);
				
				_gameTime += 0.5f;
				if(_gameTime > MAXTIME)
					_gameTime = MAXTIME;
				
				_gageTime.fillAmount = (MAXTIME - (MAXTIME - _gameTime)) / MAXTIME;	
				quizTime[quizCount] = tempGameAnswerTime;
				tempGameAnswerTime = 0;
				// Counts the correct tap so each solved quiz has at least 1 in quizResult.
				// getQuizResult depends on that to find where the data ends.
				quizResult[quizCount]++;
				// Stopping the clock here also pauses the answer timer until newQuiz restarts
				// them.
				_gameStart = false;
				_resultRight.RightResultActive(true, false);
				// Requires a scene object named SoundController that carries a SoundManager.
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
				_touchState = false;
				quizCount++;
				// Quick answers keep the clock full, so a round may pass 100 quizzes. The stats then grow
				// by another 100.
				if(quizCount == quizResult.Length)
				{
					System.Array.Resize(ref quizResult, quizCount + 100);
					System.Array.Resize(ref quizTime, quizCount + 100);
				}
				comboCount++;
				// The score grows with both the combo and the number solved. Three hits in a row
				// from a fresh round score 2, then 4, then 6, for 12 in total.
				_gameScore += comboCount + quizCount;
				_scoreLabel.text = "" + _gameScore;
				
				StartCoroutine("newQuiz", 0.5f);
			}
			else
			{
				quizResult[quizCount]++;
				comboCount = 0;
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
				_resultRight.RightResultActive(false, false);

			}
		}
	}
	
	/// <summary>
	/// iTween calls this by name when the slide-in finishes. It removes the menu scene, shows the
	/// tutorial and enters CountDownActive.
	/// </summary>
	private void ActiveAnimationComplete()
	{
		gameManager.MenuSceneDestroy();
		tutorialScene.gameObject.SetActive(true);
		CountDownActive();
	}
	
	void CountDownActive()
	{
		// The first call waits 3 s before accepting a touch. Later calls, once _tutorialScene is
		// false, hide the tutorial and hand over to the countdown controller.
		if(_tutorialScene)
		{
			StartCoroutine ("TouchAnyKey", 3.0f);
			_tutorialScene = true;
			_tutorialTouch = false;
		}
		else
		{
			tutorialScene.gameObject.SetActive(false);
			
			countDownController.CountDownActive();
		}
	}
	
	public void Button_Tutorial()
	{
		if(_tutorialTouch)
		{

			_touchLabel.gameObject.SetActive(false);
			
			// Clearing this makes the next CountDownActive take the countdown branch.
			_tutorialScene = false;
			
			CountDownActive();
		}
	}
		
	/// <summary>
	/// Since only ResoningGameActive sets _tutorialScene back to true, a replay after the tutorial
	/// has been passed skips it and goes straight to the countdown.
	/// </summary>
	public void RePlay()
	{
		MainGameManager._gamePlayState = true;
		_tutorialState = false;
		_gameStart = false;
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		Init();
		CountDownActive();
	}
	
	/// <summary>
	/// Requires a scene object named GameManager that carries a MainGameManager.
	/// </summary>
	public	void GameMenu()
	{
		_gameStart = false;
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
	}
	
	public	void GameResultSceneActive()
	{
		_gameStart = false;
		
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ResultSceneStateChange();
	}
	
	public	void GamePauseState()
	{
		_gameStart = false;
	
		GameObject.Find("GameManager").GetComponent<MainGameManager>().GamePause();
	}
	
	
	/// <summary>
	/// Reuses the move table built by ResoningGameActive, so that method must have run first. The
	/// panel slides to y = -480 and is then deactivated by HideGamePannel.
	/// </summary>
	public void MenuSceneLoad()
	{
		_iTweenMove["position"] 	= new Vector3( 0f, -480f, 0f); 
		_iTweenMove["oncomplete"]	= "HideGamePannel";
		iTween.MoveTo (gameObject, _iTweenMove);
	}
	
	
	
	public void HideGamePannel()
	{
		gameObject.SetActive(false);
	}
	
	public int getGameScore()
	{
		return _gameScore;
	}
	
	
	
	/// <summary>
	/// Returns accuracy as correct answers over all taps. It stops at the first zero entry, which
	/// includes the current quiz only if it has wrong taps. For example, taps of 1, 2, 1, 1 on four
	/// solved quizzes plus 2 misses on the open one give 4 / 7 ≈ 0.57.
	/// </summary>
	public float getQuizResult()
	{
		float quizResultPercent = 0;
		float tempQuizCount = 0;
		for(int i=0; i<quizResult.Length; i++)
		{
			if(quizResult[i] == 0)
				break;
			
			tempQuizCount += quizResult[i];
		}
		
		if(tempQuizCount == 0)
			quizResultPercent = 0;
		else
			quizResultPercent = (float)quizCount / tempQuizCount;
		
		return quizResultPercent;
	}
	
	/// <summary>
	/// Returns the mean seconds per correct answer. Times of 2.0, 3.5 and 1.5 give 7 / 3 ≈ 2.33.
	/// With no correct answers the total is 0 and the method returns 0 before it can divide by a
	/// zero quizCount. In training mode the recorded times stay 0, so the result is 0.
	/// </summary>
	public float getQuizTime()
	{
		float totalAnswerTime = 0;
		for(int index=0; index<quizTime.Length; index++)
		{
			if(quizTime[index] == 0)
				break;
			
			totalAnswerTime += quizTime[index];
		}
		if(totalAnswerTime <= 0)
			return 0;
		return totalAnswerTime / (float)quizCount;
	}

	/// <summary>
	/// iTween calls this by name as the shake table's completion callback.
	/// </summary>
	void ShakeAnimationComplete()
	{
		_itweenShake["amount"] = Vector3.zero;
	}	


	/// <summary>
	/// Waits out the 0.5 s shown after a hit, deals the next board, and restarts the clock.
	/// </summary>
	IEnumerator newQuiz(float time)
	{
		yield return new WaitForSeconds(time);
		StopCoroutine("newQuiz");
		QuizSetting();
		_gameStart = true;
	}
	
	/// <summary>
	/// After the delay, shows the touch prompt and lets Button_Tutorial respond.
	/// </summary>
	IEnumerator TouchAnyKey(float time)
	{
		yield return new WaitForSeconds(time);
		StopCoroutine("TouchAnyKey");
		_touchLabel.gameObject.SetActive(true);
		_tutorialTouch = true;
	}
	
	/// <summary>
	/// Leaves the time-over banner up for the delay, then hides it and asks MainGameManager to show
	/// the results.
	/// </summary>
	IEnumerator TimeOver(float time)
	{
		yield return new WaitForSeconds(time);
		StopCoroutine("TimeOver");
		_timeOverScene.gameObject.SetActive(false);
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ResultSceneStateChange();
	}
}
