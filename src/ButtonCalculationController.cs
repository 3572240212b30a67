/*
 * Shows the given number as the text of the assigned label.
 */
using UnityEngine;

public class ButtonCalculationController : MonoBehaviour {
	public UILabel _numberLabel;

	public void init(int _number) {
		_numberLabel.text = "" + _number;
	}
}
