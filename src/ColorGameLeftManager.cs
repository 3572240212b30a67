/*
 * Runs the left player's colour quiz. Each round picks a colour word and shows it on a sprite
 * whose tint is drawn at random, so the ink can differ from the word. It also paints three buttons
 * with distinct colours, exactly one of which matches the word. A button press compares its slot
 * with answerIndex and calls SolvingDone or SolvingError. Both play a sound, report to the left
 * result display, update score, combo and hearts, and generate the next quiz. The paired timer's
 * _delay flag blocks presses while a timeout is shown.
 */
using UnityEngine;

public class ColorGameLeftManager : MonoBehaviour
{
	public GameScoreBoardController _scoreBoardController;
	public GameHeartController _heartController;
	public ColorGameTimerLeftController _timerController;
	public QuizLeftResult _resultLeft;

	public UISprite _sprite_Text;
	public UISprite _sprite_Paper_Text;

	public UISprite _button_ONE;
	public UISprite _button_TWO;
	public UISprite _button_THREE;

	/// <summary>
	/// Index of the colour word asked; answerIndex copies it, and the buttons are compared against
	/// answerIndex.
	/// </summary>
	int quizIndex;
	int answerIndex;

	/// <summary>
	/// Number of colours in play: 4 until ten correct answers since init, then 7, so rows 0–3 of
	/// colorIndex come first.
	/// </summary>
	int _quizRandomMax = 0;
	int _quizCount = 0;
	/// <summary>
	/// Count of correct answers in a row; it is public so the timer can zero it on timeout.
	/// </summary>
	public int _comboCount = 0;

	/// <summary>
	/// Shuffled colour indices; only slots 0–2 are painted on the buttons.
	/// </summary>
	int[] tempIndex = new int[7]; 
	/// <summary>
	/// Seven RGB rows on a 0–255 scale, each divided by 255 into a Unity Color; row 3 {39,114,178}
	/// gives about (0.15, 0.45, 0.70). Row order matches the quizIndex cases of the sprite switch.
	/// </summary>
	float[,] colorIndex = new float[,] {{0,0,0}, {255,0,0}, {0,142,91}, {39,114,178}, {255,255,0}, {113,54,151}, {255,145,0}};

	public void init()
	{
		// In Korean with any skin other than 3, the word sprite is resized to 140 by 59.
		if(MainGameManager._languages == (int)MainGameManager.Languages.Korean && GlobalData.Instance._dataManger.getData("_skin") != 3)
		{
			_sprite_Text.width = 140;
			_sprite_Text.height = 59;
		}
		// Zeroing _quizCount sends the quiz back to the four-colour stage.
		_quizCount = 0;
		_comboCount = 0;
		QuizGenerator();
	}
	
	public void QuizGenerator()
	{
		int _indexChange;
		int _tempIndexChange;
		bool _checkindex = false;
		
		_quizRandomMax = 7;
		
		if(_quizCount < 10)
		{
			_quizRandomMax = 4;
		}
		
		// Only the active slots are reset, so the shuffle never brings in indices outside the
		// colours in play.
		for(int i = 0; i < _quizRandomMax; i++)
		{
			tempIndex[i] = i;
		}
		
		for(int i = 0; i < _quizRandomMax; i++)
		{
			// Swaps slot i with a slot drawn evenly from [i, max). With max 4 at i=3 the range holds
			// only 3, so the last slot swaps with itself.
			_indexChange = i + Utils.getRandomInt(0, _quizRandomMax - i);
			_tempIndexChange = tempIndex[i];
			tempIndex[i] = tempIndex[_indexChange];
			tempIndex[_indexChange] = _tempIndexChange;
		}
		
		// The word is drawn apart from the shuffle, from the same active range.
		quizIndex = Utils.getRandomInt(0, _quizRandomMax);
		answerIndex = quizIndex;
		
		switch(quizIndex)
		{
		case 0:
			_sprite_Text.spriteName = "09_Game_Text_Black";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Black";
			}
			// Skins 2 and above also set a second, paper-style word sprite with the matching name.
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Black_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Black_0";
				}
			}
			break;
			
		case 1:
			_sprite_Text.spriteName = "09_Game_Text_Red";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Red";
			}
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Red_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Red_0";
				}
			}
			break;
			
		case 2:
			_sprite_Text.spriteName = "09_Game_Text_Green";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Green";
			}
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Green_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Green_0";
				}
			}
			break;
			
		case 3:
			_sprite_Text.spriteName = "09_Game_Text_Blue";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Blue";
			}
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Blue_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Blue_0";
				}
			}
			break;
			
		case 4:
			_sprite_Text.spriteName = "09_Game_Text_Yellow";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Yellow";
			}
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Yellow_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Yellow_0";
				}
			}
			break;
			
		case 5:
			_sprite_Text.spriteName = "09_Game_Text_Purple";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Purple";
			}
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Purple_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Purple_0";
				}
			}
			break;
			
		case 6:
			_sprite_Text.spriteName = "09_Game_Text_Orange";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Orange";
			}
			if(GlobalData.Instance._dataManger.getData("_skin") >= 2)
			{
				_sprite_Paper_Text.spriteName = "09_Game_Text_Orange_0";
				if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
				{
					_sprite_Paper_Text.spriteName = "09_KOR_Game_Text_Orange_0";
				}
			}
			break;
		}
		
		// The shuffle is a permutation, so the answer sits in exactly one slot; this scan checks
		// whether that slot is among the three shown.
		for(int i = 0; i < 3; i++){
			if(tempIndex[i] == answerIndex)
			{
				_checkindex = true;
			}
		}
		
		// The tint is drawn apart from the word, so the ink may or may not match it; the correct
		// button is always the word's colour.
		_indexChange = Utils.getRandomInt(0, _quizRandomMax);
		_sprite_Text.color = new Color(colorIndex[_indexChange, 0]/255, colorIndex[_indexChange, 1]/255, colorIndex[_indexChange, 2]/255);
		
		// Replacing one of the first three slots keeps them distinct, since the answer was not
		// among them. For example, with four colours, slots {2,0,3,1} and answer 1, drawing slot 1
		// gives buttons {2,1,3}.
		if(!_checkindex)
		{
			_indexChange = Utils.getRandomInt(0, 3);
			tempIndex[_indexChange] = answerIndex;
		}
		
		_button_ONE.color = new Color(colorIndex[tempIndex[0], 0]/255, colorIndex[tempIndex[0], 1]/255, colorIndex[tempIndex[0], 2]/255);
		_button_TWO.color = new Color(colorIndex[tempIndex[1], 0]/255, colorIndex[tempIndex[1], 1]/255, colorIndex[tempIndex[1], 2]/255);
		_button_THREE.color = new Color(colorIndex[tempIndex[2], 0]/255, colorIndex[tempIndex[2], 1]/255, colorIndex[tempIndex[2], 2]/255);
	} 

	public void Button_One()
	{
		// Presses are ignored while the timer shows a timeout.
		if(_timerController._delay) { return; }
		
		if(tempIndex[0] == answerIndex)
			SolvingDone();
		else SolvingError();
	}
	
	public void Button_Two()
	{
		if(_timerController._delay) { return; }
		
		if(tempIndex[1] == answerIndex)
			SolvingDone();
		else SolvingError();
	}
	
	public void Button_Three()
	{
		if(_timerController._delay) { return; }
		
		if(tempIndex[2] == answerIndex)
			SolvingDone();
		else SolvingError();
	}
	
	void SolvingDone()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
		_resultLeft.LeftResultActive(true,false);
			
		// Outside training, a correct answer restarts the timer and scores 1. In training the
		// timer is not reset and the score grows with the streak: the third correct answer in a
		// row has _comboCount 2 and adds 3.
		if(!MainGameManager._trainingState) {
			_timerController.init();
			_scoreBoardController.leftScorePlus(1);
		} else {
			_scoreBoardController.leftScorePlus(1+_comboCount);
		}
		// Only correct answers advance _quizCount, so seven colours begin after ten correct
		// answers, not after ten rounds.
		_quizCount++;
		_comboCount++;
		QuizGenerator();
	}
	
	void SolvingError()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
		_resultLeft.LeftResultActive(false,false);
			
		// A wrong press always breaks the streak; a heart is lost and the timer restarted only
		// outside training.
		_comboCount = 0;
		if(!MainGameManager._trainingState) {
			_heartController.lifeLoss();
			_timerController.init();
		}
		
		QuizGenerator();
	}
}
