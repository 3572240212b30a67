/*
 * Generates a majority-color quiz. Nine tiles each take one of two different colors drawn from
 * twelve sprite names, and the player taps any tile of the more common color. Each button handler
 * is ignored while the timer's _delay flag is set, records its tile index and calls ResultCheck.
 */
using UnityEngine;

public class ClassicTwoQuizRightController : MonoBehaviour
{
	public GameScoreBoardController _scoreBoardController;
	public GameHeartController _heartController;
	public ClassicTwoTimerRightController _timerController;
	public QuizRightResult _resultRight;

	private int _quizCount;
	private int _quizRandomMax;
	private int _quizIndex;
	private int _answerIndex;
	
	public UISprite[] _color_Sprite = new UISprite[9];

	private int[] arrayRandom = new int[2];
	private int[] arrayColor = new int[9];

	private string[] color_Name = new string[]
	{
		"game_Color_0", "game_Color_1", "game_Color_2", "game_Color_3", "game_Color_4", "game_Color_5", "game_Color_6", "game_Color_7", "game_Color_8", "game_Color_9", "game_Color_10", "game_Color_11"
	};
	
	public void init()
	{
		_quizCount = 0;
		
		QuizGenerator();
	}
	
	public void QuizGenerator()
	{
		arrayRandom[0] = Utils.getRandomInt(0, 12);
		arrayRandom[1] = Utils.getRandomInt(0, 12);

		// Forces the two colors to differ; stepping down at 11 keeps the index inside the twelve
		// names.
		if(arrayRandom[0] == arrayRandom[1])
		{
			if(arrayRandom[1] == 11)
			{
				arrayRandom[1] = arrayRandom[1] - 1;
			}
			else
			{
				arrayRandom[1] = arrayRandom[1] + 1;
			}
		}

		for(int i=0; i<9; i++)
		{
			// Each tile picks either color at random, so the split can be anything from 9-0 to
			// 5-4.
			arrayColor[i] = arrayRandom[Utils.getRandomInt(0, 2)];
			
			_color_Sprite[i].spriteName = color_Name[arrayColor[i]];
		}
	}

	public void Button_0()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 0;
		
		ResultCheck();
	}

	public void Button_1()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 1;
		
		ResultCheck();
	}

	public void Button_2()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 2;
		
		ResultCheck();
	}

	public void Button_3()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 3;
		
		ResultCheck();
	}

	public void Button_4()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 4;
		
		ResultCheck();
	}

	public void Button_5()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 5;
		
		ResultCheck();
	}

	public void Button_6()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 6;
		
		ResultCheck();
	}

	public void Button_7()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 7;
		
		ResultCheck();
	}

	public void Button_8()
	{
		if(_timerController._delay == true)	return;
		
		_answerIndex = 8;
		
		ResultCheck();
	}

	private void ResultCheck()
	{
		int _checkCount = 0;

		// Counts the tiles sharing the tapped tile's color, itself included. With nine tiles and
		// two colors, five or more means the tapped color is the majority: a 6-3 grid passes with
		// 6 and fails with 3.
		for(int i=0; i<9; i++)
		{
			if(arrayColor[_answerIndex] == arrayColor[i])
			{
				_checkCount++;
			}
		}

		if(_checkCount >= 5)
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
		_resultRight.RightResultActive(true, false);

		if(MainGameManager._trainingState == false)
		{
			_timerController.init();
		}
		
		_scoreBoardController.rightScorePlus(1);
		
		_quizCount++;
		
		QuizGenerator();
	}
	
	/// <summary>
	/// Errors cost a heart and restart the timer only outside training mode; the grid is
	/// regenerated either way.
	/// </summary>
	private void SolvingError()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
		_resultRight.RightResultActive(false, false);
		
		if(MainGameManager._trainingState == false)
		{
			_heartController.lifeLoss();
			_timerController.init();
		}
		
		QuizGenerator();
	}
}
