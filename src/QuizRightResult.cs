/*
 * Same as the left result: sets the O or X icon from _value, shows the time-up marker only for a
 * timeout, and hides itself 0.5 s later through ObjectDestroy.
 */
using UnityEngine;
using System.Collections;

public class QuizRightResult : MonoBehaviour
{
	public UISprite _resultIcon;
	public GameObject _timeUP;
	
	public void RightResultActive(bool _value, bool _time)
	{
		_timeUP.gameObject.SetActive(false);
		
		if(_value)
		{
			_resultIcon.spriteName = "Quiz_O";
		}
		else
		{
			_resultIcon.spriteName = "Quiz_X";
		}
		
		if(_time)
		{
			//시간
			_timeUP.gameObject.SetActive(true);
		}
		
		this.gameObject.SetActive(true);
		StartCoroutine("ObjectDestroy", 0.5f);
	}
	
	private IEnumerator ObjectDestroy(float time)
	{
		yield return new WaitForSeconds(time);
		StopCoroutine("ObjectDestroy");
		this.gameObject.SetActive(false);
	}
}
