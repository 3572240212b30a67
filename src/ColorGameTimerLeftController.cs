/*
 * Counts down the left player's answer time while ColorGameSceneManager._gameStart is true and
 * draws what remains on a gauge. On timeout it breaks the left combo, plays the error sound, shows
 * a timeout result and costs a heart. It then waits 0.5 seconds with _delay set before asking
 * ColorGameLeftManager for a new quiz.
 */
using UnityEngine;

public class ColorGameTimerLeftController : MonoBehaviour
{

	public GameHeartController heartController;
	public ColorGameLeftManager leftQuiz;
	public QuizLeftResult _resultLeft;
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
					leftQuiz._comboCount = 0;
					GameObject.Find("SoundController").GetComponent<SoundManager>().SoundErrorPlay();
					_resultLeft.LeftResultActive(false, true);
					heartController.lifeLoss();
					_delayTime = 0.5f;
					_delay = true;
				}
			} else {
				_delayTime -= Time.deltaTime;
				
				if(_delayTime <= 0) {
					_time = 0;
					_delay = false;
					leftQuiz.QuizGenerator();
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
