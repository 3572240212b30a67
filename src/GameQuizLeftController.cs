/*
 * Runs the left player's arithmetic quiz. QuizGenerator picks an operator and two operands, fills
 * the labels, and spreads the answer plus two decoys over three shuffled buttons. A button handler
 * records which button was pressed, and AnswerCheck recomputes the result from the stored
 * operands. It then routes to SolvingDone or SolvingError, which update the sound, result display,
 * timer, score or hearts and then generate the next quiz. The fields hold the current quiz between
 * generation and checking.
 */
using UnityEngine;

public class GameQuizLeftController : MonoBehaviour {
	public GameScoreBoardController _scoreBoardController;
	public GameHeartController _heartController;
	public GameTimerLeftController _timerController;
	public ButtonCalculationController Button_0;
	public ButtonCalculationController Button_1;
	public ButtonCalculationController Button_2;
	public QuizLeftResult _resultLeft;
	public UISprite CalIcon;
	public UILabel LeftNumberLabel;
	public UILabel RightNumberLabel;

	private int leftNum, rightNum;
	private int callIndex;
	private int answerNum, answerIndex;
	private int buttonIndex;

	private int[] _arrayButtonNum = new int[3];

	private int temp;
	private int _minNum, _maxNum;
	private int _quizCount;
	private int _quizRandomMax;

	public void init() {
		_quizCount = 0;
		QuizGenerator ();
	}

	/// <summary>
	/// _quizCount rises only on correct answers, so the operator pick's upper bound widens from 2
	/// to 3 after 20 solved quizzes.
	/// </summary>
	public void QuizGenerator() {
		if (_quizCount < 20) {
			_quizRandomMax = 2;
		} else {
			_quizRandomMax = 3;
		}
		
		callIndex = Utils.getRandomInt (0, _quizRandomMax); //더하기빼기곱하기

		switch (callIndex) {
		case 0:
			leftNum = Utils.getRandomInt (1, 10);
			rightNum = Utils.getRandomInt (1, 10);
			answerNum = leftNum + rightNum;
			CalIcon.spriteName = "game_QuizCal_Plus";
			break;
		case 1:
			leftNum = Utils.getRandomInt (1, 10);
			rightNum = Utils.getRandomInt (1, 10);
			// The larger operand is swapped to the left so the answer never goes negative, e.g. 3
			// and 7 become 7 - 3 = 4.
			if (rightNum > leftNum) {
				temp = leftNum;
				leftNum = rightNum;
				rightNum = temp;
			}
			answerNum = leftNum - rightNum;
			CalIcon.spriteName = "game_QuizCal_Minus";
			break;
		case 2:
			leftNum = Utils.getRandomInt (1, 10);
			rightNum = Utils.getRandomInt (1, 10);
			answerNum = leftNum * rightNum;
			CalIcon.spriteName = "game_QuizCal_Multi";
			break;
		case 3:
			leftNum = Utils.getRandomInt (1, 10);
			rightNum = Utils.getRandomInt (1, 10);
			answerNum = leftNum / rightNum;
			break;
		}

		LeftNumberLabel.text = "" + leftNum;
		RightNumberLabel.text = "" + rightNum;
		_minNum = Utils.getRandomInt (answerNum - 4, answerNum);
		_maxNum = Utils.getRandomInt (answerNum + 1, answerNum + 5);
		temp = Utils.getRandomInt(0,2);
		// A decoy at or below zero is redrawn above the answer instead, e.g. answer 2 with decoy 0
		// gets a decoy between 7 and 12.
		if (_minNum <= 0) {
			_minNum = Utils.getRandomInt (answerNum + 5, answerNum + 10);
		}

		_arrayButtonNum [0] = answerNum;
		_arrayButtonNum [1] = _minNum;
		_arrayButtonNum [2] = _maxNum;

		// Each slot is swapped with a random slot, using _quizRandomMax as scratch space; it is
		// reset at the start of the next call.
		for (int i = 0; i < 3; i++) {
			temp = Utils.getRandomInt(0,3);
			_quizRandomMax = _arrayButtonNum [i];
			_arrayButtonNum [i] = _arrayButtonNum [temp];
			_arrayButtonNum [temp] = _quizRandomMax;
		}

		Button_0.init (_arrayButtonNum [0]);
		Button_1.init (_arrayButtonNum [1]);
		Button_2.init (_arrayButtonNum [2]);
	}

	void ButtonLeft() {
		// Presses are ignored while the timer reports a delay; buttonIndex 0 to 2 matches Button_0
		// to Button_2.
		if (_timerController._delay)
			return;
		buttonIndex = 0;
		AnswerCheck ();
	}

	void ButtonCenter() {
		if (_timerController._delay)
			return;
		buttonIndex = 1;
		AnswerCheck ();
	}

	void ButtonRight() {
		if (_timerController._delay)
			return;
		buttonIndex = 2;
		AnswerCheck ();
	}

	void AnswerCheck() {
		bool isGood = false;
		// The chosen button's value is checked against the operands rather than against answerNum.
		switch (callIndex) {
		case 0:
			if (leftNum + rightNum == _arrayButtonNum [buttonIndex])
				isGood = true;
			break;
		case 1:
			if (leftNum - rightNum == _arrayButtonNum [buttonIndex])
				isGood = true;
			break;
		case 2:
			if (leftNum * rightNum == _arrayButtonNum [buttonIndex])
				isGood = true;
			break;
		}
		
		if (isGood) {
			SolvingDone ();
		} else {
			SolvingError ();
		}
	}
	void SolvingDone() {
		GameObject.Find("SoundController").GetComponent<SoundManager> ().SoundEffectPlay ();
		_resultLeft.LeftResultActive (true, false);
		// In training mode the timer is not restarted after a correct answer.
		if (!MainGameManager._trainingState)
			_timerController.init ();
		_scoreBoardController.leftScorePlus (1);
		_quizCount++;
		QuizGenerator ();
	}
	void SolvingError() {
		GameObject.Find("SoundController").GetComponent<SoundManager> ().SoundErrorPlay ();
		_resultLeft.LeftResultActive (false, false);
		// Training mode skips the heart loss and the timer restart, but both outcomes still
		// generate a new quiz.
		if (!MainGameManager._trainingState)
		{
			_heartController.lifeLoss ();
			_timerController.init ();
		}
		QuizGenerator ();
	}
}
