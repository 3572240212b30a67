/*
 * Counts down a 20-second limit for a daily training game as a draining sprite fill, then hands
 * over to the training manager.
 */
using UnityEngine;

public class DailyTrainingTimeManager : MonoBehaviour {

	private float _timeTick = 20f;
	private float _time;
	private float _delayTime;
	public bool _delay;
	
	public UISprite _gameTime;
	
	public DailyTrainingSceneManager _trainingManager;
	
	void Update () {
		if((GameSceneManager._gameStart&&MainGameManager._gameMode == 0)||(SRPGameSceneManager._gameStart&&MainGameManager._gameMode == 1)||(MemoryGameManager._gameStart&&MainGameManager._gameMode == 2)){
			_time += Time.deltaTime;
			// At 5 s, for example, the fill is (20 - 5) / 20 = 0.75.
			_gameTime.fillAmount = (_timeTick-_time)/_timeTick;
			
			if(_time >= _timeTick){
				// Clearing every start flag makes the condition false, so nextGameSetting runs
				// once per timeout.
				GameSceneManager._gameStart = false;
				SRPGameSceneManager._gameStart = false;
				MemoryGameManager._gameStart = false;
				_trainingManager.nextGameSetting();
			}
		}
	}

	public void init(){
		_time = 0;
		_timeTick = 20f;
		_delay = false;
		_gameTime.fillAmount = 1f;

	}


}
