/*
 * Runs the right player's colour quiz. Each round picks a colour word and tints the word sprite in
 * that same colour. It shuffles colour indices and paints three buttons with distinct colours, one
 * of which is the word's. Button presses compare their slot with answerIndex and call SolvingDone
 * or SolvingError. These play sounds, report to the right result display, update score, combo and
 * hearts, then generate the next quiz. While the paired timer's _delay flag is set after a
 * timeout, presses are ignored.
 */
using UnityEngine;

public class ColorGameRightManager : MonoBehaviour
{
	public GameScoreBoardController _scoreBoardController;
	public GameHeartController _heartController;
	public ColorGameTimerRightController _timerController;
	public QuizRightResult _resultRight;

	public UISprite _sprite_Text;
	public UISprite _sprite_Paper_Text;

	public UISprite _button_ONE;
	public UISprite _button_TWO;
	public UISprite _button_THREE;

	/// <summary>
	/// Index of the word asked; answerIndex is the copy the buttons are checked against.
	/// </summary>
	int quizIndex;
	int answerIndex;

	/// <summary>
	/// Colours in play: 4 until ten correct answers since init, then all 7 rows of colorIndex.
	/// </summary>
	int _quizRandomMax = 0;
	int _quizCount = 0;
	/// <summary>
	/// Count of correct answers in a row; the timer zeroes it on timeout, and in training it raises
	/// each correct answer's score.
	/// </summary>
	public int _comboCount = 0;

	/// <summary>
	/// Shuffled colour indices; slots 0–2 are what the three buttons show and test.
	/// </summary>
	int[] tempIndex = new int[7]; 
	/// <summary>
	/// Seven RGB rows on a 0–255 scale that are divided by 255 when used; row 1 {255,0,0} becomes
	/// (1, 0, 0). The rows line up with the switch cases on quizIndex.
	/// </summary>
	float[,] colorIndex = new float[,] {{0,0,0}, {255,0,0}, {0,142,91}, {39,114,178}, {255,255,0}, {113,54,151}, {255,145,0}};

	public void init()
	{
		// In Korean with any skin other than 3, the word sprite gets a fixed 140 by 59 size.
		if(MainGameManager._languages == (int)MainGameManager.Languages.Korean && GlobalData.Instance._dataManger.getData("_skin") != 3)
		{
			_sprite_Text.width = 140;
			_sprite_Text.height = 59;
		}
		
		// Zeroing _quizCount restarts the four-colour stage.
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
		
		// Only the active indices are laid out, so the shuffle stays within the colours in play.
		for(int i = 0; i < _quizRandomMax; i++)
		{
			tempIndex[i] = i;
		}
		
		for(int i = 0; i < _quizRandomMax; i++)
		{
			// Swaps slot i with a slot drawn evenly from [i, max). The last slot swaps with itself.
			_indexChange = i + Utils.getRandomInt(0, _quizRandomMax - i);
			_tempIndexChange = tempIndex[i];
			tempIndex[i] = tempIndex[_indexChange];
			tempIndex[_indexChange] = _tempIndexChange;
		}
		
		// The word is drawn apart from the shuffle, within the same active range.
		quizIndex = Utils.getRandomInt(0, _quizRandomMax);
		answerIndex = quizIndex;
		
		// On this side the word is tinted in its own colour, so ink and word always agree.
		_sprite_Text.color = new Color(colorIndex[quizIndex, 0]/255, colorIndex[quizIndex, 1]/255, colorIndex[quizIndex, 2]/255);
		_indexChange = Utils.getRandomInt(0, _quizRandomMax);
		
		switch(quizIndex)
		{
		case 0:
			_sprite_Text.spriteName = "09_Game_Text_Black";
			if(MainGameManager._languages == (int)MainGameManager.Languages.Korean)
			{
				_sprite_Text.spriteName = "09_KOR_Game_Text_Black";
			}
			// Skins 2 and above also name a paper-style word sprite to match.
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
		
		// Since the shuffle is a permutation, the answer is in exactly one slot; this checks
		// whether that slot is one of the three buttons.
		for(int i = 0; i < 3; i++){
			if(tempIndex[i] == answerIndex)
			{
				_checkindex = true;
			}
		}
		
		// Writing the answer over one of the three shown slots keeps them distinct, since it was
		// not there. For example, with slots {3,2,0,1} and answer 1, drawing slot 0 gives buttons
		// {1,2,0}.
		if(!_checkindex)
		{
			_indexChange = Utils.getRandomInt(0, 3);
			tempIndex[_indexChange] = answerIndex;
		}
		
		_button_ONE.color = new Color(colorIndex[tempIndex[0], 0]/255, colorIndex[tempIndex[0], 1]/255, colorIndex[tempIndex[0], 2]/255);
		_button_TWO.color = new Color(colorIndex[tempIndex[1], 0]/255, colorIndex[tempIndex[1], 1]/255, colorIndex[tempIndex[1], 2]/255);
		_button_THREE.color = new Color(colorIndex[tempIndex[2], 0]/255, colorIndex[tempIndex[2], 1]/255, colorIndex[tempIndex[2], 2]/255);
		
		// Logs both indices each round; they are always equal here.
		Debug.Log ("answerIndex = "+answerIndex);
		Debug.Log ("quizIndex = "+quizIndex);
	} 
	
	public void Button_One()
	{
		// Input is dropped while the timer is in its post-timeout delay.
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
		_resultRight.RightResultActive(true,false);
		// Outside training, a hit restarts the timer and adds 1. In training it adds 1 plus the
		// current streak, so a fourth hit in a row, with _comboCount 3, adds 4.
		if(!MainGameManager._trainingState) {
			_timerController.init();
			_scoreBoardController.rightScorePlus(1);
		} else {
			_scoreBoardController.rightScorePlus(1+_comboCount);
		}
		// Only correct answers count toward the ten that unlock seven colours.
		_quizCount++;
		_comboCount++;
		QuizGenerator();
	}
	
	void SolvingError()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
		_resultRight.RightResultActive(false,false);
		
		// A miss always resets the streak; the heart loss and timer restart apply only outside
		// training.
		_comboCount = 0;
		if(!MainGameManager._trainingState) {
			_heartController.lifeLoss();
			_timerController.init();
		}
		
		QuizGenerator();
	}
}
