/*
 * Builds a color-count puzzle. A shuffled grid holds equal numbers of four colors, and then one
 * dot of another color is recolored to the answer color. This makes the answer color appear
 * exactly once more than _maxLine, so it is the most common color. The four button handlers
 * compare their color index with _answerColor. A correct answer raises _answerCount, which
 * enlarges the grid, and an error lowers it.
 */
using UnityEngine;

public class ClassicTwoNewrightManager : MonoBehaviour
{
	public GameScoreBoardController _scoreBoardController;
	public GameHeartController _heartController;
	public ClassicTwoTimerRightController _timerController;
	public QuizRightResult _resultRight;

	private int _quizCount;
	private int _maxLine;

	private int _answerColor;
	private int _answerCount;
	
	/// <summary>
	/// 24 slots cover the largest grid: four colors times six lines.
	/// </summary>
	public UISprite[] _colorDotObject = new UISprite[24];
	
	private int[,] _dotArray = new int[4, 8];	
	
	private int[] _sortArray = new int[24];
	
	private int[,] _blockColor = new int[,]
	{
		{234, 75, 68},
		{62, 85, 255},
		{240, 219, 91},
		{56, 189, 58}
	};
	
	public void init()
	{
		_quizCount = 0;
		_answerCount = 0;
		_maxLine = 2;
		
		QuizGenerator();
	}
	
	public void QuizGenerator()
	{
		int k = 0;
		int randomIndex = 0;
		int dotCount = 0;
		int temp = 0;
		
		// The grid grows by one line per two net correct answers, capped at six. For example,
		// _answerCount 5 gives 2 + 2 = 4 lines, so 16 dots, five of them the answer color.
		_maxLine = 2 + (_answerCount/2);
		
		if(_maxLine > 6)
		{
			_maxLine = 6;
		}
		
		_answerColor = Utils.getRandomInt(0, 4);
		
		
		// Hides every slot first so dots from a larger earlier grid vanish when an error shrinks
		// it.
		for(k=0; k<24; k++)
		{
			_colorDotObject[k].gameObject.SetActive(false);
		}
		
		dotCount = 4 * _maxLine;
		
		for(k=0; k<dotCount; k++)
		{
			// k / _maxLine assigns each color to _maxLine consecutive slots before the shuffle,
			// e.g. with 2 lines: 0,0,1,1,2,2,3,3.
			_sortArray[k] = k / _maxLine;
		}
		
		for(k=0; k<dotCount; k++)
		{
			randomIndex = Utils.getRandomInt(0, dotCount);
			
			temp = _sortArray[k];
			_sortArray[k] = _sortArray[randomIndex];
			_sortArray[randomIndex] = temp;
		}
		
		// Retries until it picks a dot that is not already the answer color; three quarters of the
		// dots are other colors, so the loop ends.
		while(true)
		{
			randomIndex = Utils.getRandomInt(0, dotCount);
			
			if(_sortArray[randomIndex] != _answerColor)
			{
				_sortArray[randomIndex] = _answerColor;
				break;
			}	
		}
		
		for(k=0; k<dotCount; k++)
		{
			_colorDotObject[k].gameObject.SetActive(true);
			
			_colorDotObject[k].color = new Color(_blockColor[_sortArray[k], 0]/255.0f, _blockColor[_sortArray[k], 1]/255.0f, _blockColor[_sortArray[k], 2]/255.0f, 1.0f);
		}
	}
	
	public void Button_RED()
	{
		if(_answerColor == 0)
		{
			SolvingDone();
		}
		else
		{
			SolvingError();
		}
	}
	
	public void Button_BLUE()
	{
		if(_answerColor == 1)
		{
			SolvingDone();
		}
		else
		{
			SolvingError();
		}
	}
	
	public void Button_YELLOW()
	{
		if(_answerColor == 2)
		{
			SolvingDone();
		}
		else
		{
			SolvingError();
		}
	}
	
	public void Button_GREEN()
	{
		if(_answerColor == 3)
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
		_answerCount++;
		
		QuizGenerator();
	}
	
	private void SolvingError()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
		_resultRight.RightResultActive(false, false);
		
		// Never drops below zero, so _maxLine never falls below 2.
		if(_answerCount > 0)
		{
			_answerCount--;
		}
		
		if(MainGameManager._trainingState == false)
		{
			_heartController.lifeLoss();
			_timerController.init();
		}

		QuizGenerator();
	}
}
