/*
 * Generates missing-operand arithmetic quizzes. The screen shows the operator icon, the right
 * operand and the result, and three buttons offer candidates for the hidden left operand. The
 * first five correct answers use only addition and subtraction; after that, multiplication and
 * division join. Each button handler is ignored while the timer's _delay flag is set, records
 * which button was pressed and calls MathCheck, which applies the shown operation to that
 * candidate.
 */
using UnityEngine;

public class ClassicTwoQuizLeftController : MonoBehaviour
{
	public GameScoreBoardController _scoreBoardController;
	public GameHeartController _heartController;
	public ClassicTwoTimerLeftController _timerController;
	public QuizLeftResult _resultLeft;
	
	public UILabel _right_Number;
	public UILabel _result_Number;
	
	public UILabel _button_Left_Number;
	public UILabel _button_Center_Number;
	public UILabel _button_Right_Number;
	
	public UISprite _callIcon;

	private int _leftNum;
	private int _rightNum;
	private int _resultNum;
	
	private int _quizCount;
	private int _quizRandomMax;
	private int _quizIndex;
	private int _answerIndex;

	private int[] arrayResult = new int[3];

	private string[] callIcon_Name = new string[]
	{
		"game_QuizCal_Plus", "game_QuizCal_Minus", "game_QuizCal_Multi", "game_QuizCal_Divide"
	};

	public void init()
	{
		_quizCount = 0;
		
		QuizGenerator();
	}

	public void QuizGenerator()
	{
		int _temp;

		// This local, not the field, holds the operation range, and it is later reused as the swap
		// temporary in the shuffle.
		int _quizRandomMax;

		if(_quizCount < 5)
		{
			_quizRandomMax = 2;
		}
		else
		{
			_quizRandomMax = 4;
		}

		_quizIndex = Utils.getRandomInt(0, _quizRandomMax);

		switch(_quizIndex)
		{
			case 0:
				_leftNum = Utils.getRandomInt(1, 10);
				_rightNum = Utils.getRandomInt(1, 10);
				
				_resultNum = _leftNum + _rightNum;
				break;
			case 1:
				_leftNum = Utils.getRandomInt(1, 10);
				_rightNum = Utils.getRandomInt(1, 10);
				
				// Operands are swapped so subtraction never goes negative: 3 and 7 become 7 - 3 =
				// 4.
				if(_leftNum - _rightNum < 0)
				{
					_temp = _rightNum;
					_rightNum = _leftNum;
					_leftNum = _temp;
				}
				
				_resultNum = _leftNum - _rightNum;
				break;
			case 2:
				_leftNum = Utils.getRandomInt(1, 10);
				_rightNum = Utils.getRandomInt(1, 10);
				
				_resultNum = _leftNum * _rightNum;
				break;
			case 3:
				_leftNum = Utils.getRandomInt(1, 10);
				_rightNum = Utils.getRandomInt(1, 10);
				
				// The left operand becomes the product so division is exact: 4 and 6 give 24 / 6 =
				// 4.
				_temp = _leftNum * _rightNum;
				_leftNum = _temp;
				
				_resultNum = _leftNum / _rightNum;
				
				break;
		}

		_callIcon.spriteName = callIcon_Name[_quizIndex];
		
		_right_Number.text = "" + _rightNum;
		_result_Number.text = "" + _resultNum;

		// Slot 0 holds the correct answer. One distractor is drawn from _leftNum - 2 up to
		// _leftNum, and the other is _leftNum plus an even step. A negative low distractor is
		// replaced by a value two above the high one.
		arrayResult[0] = _leftNum;
		arrayResult[1] = Utils.getRandomInt(_leftNum - 2, _leftNum);
		arrayResult[2] = _leftNum + (Utils.getRandomInt(1, 3) * 2);

		if(arrayResult[1] < 0)
		{
			arrayResult[1] = arrayResult[2] + 2;
		}

		// Each slot swaps with a random slot, so the correct value can land on any button.
		for(int i=0; i<3; i++)
		{
			_temp = Utils.getRandomInt(0, 3);
			
			_quizRandomMax = arrayResult[i];
			arrayResult[i] = arrayResult[_temp];
			arrayResult[_temp] = _quizRandomMax;
		}

		_button_Left_Number.text = "" + arrayResult[0];
		_button_Center_Number.text = "" + arrayResult[1];
		_button_Right_Number.text = "" + arrayResult[2];
	}

	public void Button_Left()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 0;
		MathCheck();
	}

	public void Button_Center()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 1;
		MathCheck();
	}

	public void Button_Right()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 2;
		MathCheck();
	}

	/// <summary>
	/// The test applies the operation rather than comparing with _leftNum; with a nonzero _rightNum
	/// only the true left operand passes, e.g. 4 * 6 == 24 but 5 * 6 does not.
	/// </summary>
	private void MathCheck()
	{
		bool _answer = false;

		switch(_quizIndex)
		{
			case 0:
				if(arrayResult[_answerIndex] + _rightNum == _resultNum)
				{
					_answer = true;
				}
				else
				{
					_answer = false;
				}
				break;
			case 1:
				if(arrayResult[_answerIndex] - _rightNum == _resultNum)
				{
					_answer = true;
				}
				else
				{
					_answer = false;
				}
				break;
			case 2:
				if(arrayResult[_answerIndex] * _rightNum == _resultNum)
				{
					_answer = true;
				}
				else
				{
					_answer = false;
				}
				break;
			case 3:
				if(arrayResult[_answerIndex] == _resultNum * _rightNum)
				{
					_answer = true;
				}
				else
				{
					_answer = false;
				}
				break;
		}

		if(_answer == true)
		{
			SolvingDone();
		}
		else
		{
			SolvingError();
		}
	}

	private void SolvingDone()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundEffectPlay();
		_resultLeft.LeftResultActive(true, false);
		
		if(MainGameManager._trainingState == false)
		{
			_timerController.init();
		}
		
		_scoreBoardController.leftScorePlus(1);
		
		_quizCount++;
		
		QuizGenerator();
	}
	
	/// <summary>
	/// Errors cost a heart and restart the timer only outside training mode; a new quiz is
	/// generated either way.
	/// </summary>
	private void SolvingError()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
		_resultLeft.LeftResultActive(false, false);
		
		if(MainGameManager._trainingState == false)
		{
			_heartController.lifeLoss();
			_timerController.init();
		}
		
		QuizGenerator();
	}
}
