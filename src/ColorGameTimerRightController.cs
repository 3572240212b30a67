/*
 * Times the right player's answers only while ColorGameSceneManager._gameStart is true and shows
 * the remaining share on a gauge. When time runs out it zeroes the right combo, plays the error
 * sound, shows a timeout result and removes a heart. It then holds _delay for 0.5 seconds,
 * blocking presses, before generating the next right quiz.
 */
using UnityEngine;

public class ColorGameTimerRightController : MonoBehaviour
{

	public GameHeartController heartController;
	public ColorGameRightManager rightQuiz;
	public QuizRightResult _resultRight;
	public UISprite _gageTime;
	
	private float _time;
	private float _delayTime;
	public bool _delay;
	private float _timeTick = 4.5f;

	private void Update()
	{
		if(ColorGameSceneManager._gameStart == true) {
			if(!_delay) {
				_time+=Time.deltaTime;
				_gageTime.fillAmount = (_timeTick-_time)/MainGameManager._timeTick;
				
				if(_time >= _timeTick) {
					rightQuiz._comboCount = 0;
					GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
					_resultRight.RightResultActive(false, true);
					heartController.lifeLoss();
					_delayTime = 0.5f;
					_delay = true;
				}
			} else {
				_delayTime -= Time.deltaTime;
				
				if(_delayTime <= 0) {
					_time = 0;
					_delay = false;
					rightQuiz.QuizGenerator();
				}	
			}
		}
	}
	
	public void init()
	{
		_timeTick = MainGameManager._gameTime;
		_time = 0;
		_delay = false;
		_gageTime.fillAmount = 1;
	}
}
