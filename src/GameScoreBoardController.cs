/*
 * Keeps left and right scores, derives the total from them, and shows each on its label; the
 * training label mirrors the total.
 */
using UnityEngine;

/*
 * 점수판 텍스트 갱신하는 스크립트.
 */ 

public class GameScoreBoardController : MonoBehaviour {

	public UILabel _leftLabel, _rightLabel, _totalLabel, _trainingLabel;

	private int leftScore = 0, rightScore = 0, totalScore = 0;

	public void init(){
		leftScore = 0;
		rightScore = 0;
		totalScore = 0;
		_leftLabel.text = "0";
		_rightLabel.text = "0";
		_totalLabel.text = "0";
		_trainingLabel.text = "0";
	}

	public void leftScorePlus(int _score){
		leftScore += _score;
		// "{0:n0}" adds group separators with no decimals, so 1234 shows as "1,234" in an English
		// culture.
		_leftLabel.text = string.Format ("{0:n0}", leftScore);
		totalScoreUpdate ();	
	}

	public void rightScorePlus(int _score){
		rightScore += _score;
		_rightLabel.text = string.Format("{0:n0}", rightScore);
		totalScoreUpdate ();
	}

	private void totalScoreUpdate(){
		// Recomputed from both sides on every add rather than accumulated separately.
		totalScore = leftScore + rightScore;
		_totalLabel.text = string.Format("{0:n0}", totalScore);
		_trainingLabel.text = string.Format("{0:n0}", totalScore);
	}

	public int get_leftScore () {
		return leftScore;
	}

	public int get_rightScore () {
		return rightScore;
	}

	public int get_totalScore () {
		return totalScore;
	}

}
