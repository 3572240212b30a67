/*
 * Runs a three-second countdown before a round: each second it shows the next number, plays its
 * count sound and refills a gauge. At zero it starts the game chosen by MainGameManager._gameMode
 * and hides itself. CountDownActive must be called to start it, since it resets the count to 3 and
 * clears the timer.
 */
using UnityEngine;

/*
 * ClassicGameManager에서 게임 시작 시 처음에 카운트 다운하는 스크립트.
 */ 

public class GameCountdownController : MonoBehaviour {

	public GameSceneManager _classicGame;
	public SRPGameSceneManager _srpGame;

	public MemoryGameManager _memoryGame;

	public ColorGameSceneManager _colorGame;

	public PairGameSceneManager _pairGame;

	public ClockGameManager _clockGame;

	public ResoningGameManager _resoningGame;

	public ClassicTwoGameMainManager _classicTwoGame;

	// 카운터 숫자 스프라이트
	public UISprite countNum;

	// 카운트 별 경과 시간에 따라서 차오르는 이미지
	public UISprite countGage;

	// 경과 시간
	private float _timeCheck;

	// 카운트 횟수
	private int _countdown = 6;

	// 카운트 숫자 스프라이트 경로 (1,2,3)
	private string[] spritename = {
		"game_Count_Num_1"
		,"game_Count_Num_2"
		,"game_Count_Num_3"
	};

	void Update () {
		_timeCheck += Time.deltaTime;
		// The gauge reaches 1 at 0.8 s, ahead of the one-second step below.
		countGage.fillAmount = _timeCheck / 0.8f;

		if(_timeCheck>=1){
			countGage.fillAmount = 0;
			_timeCheck = 0;
			_countdown--;
			// Only counts 2 and 1 need a sprite here, because 3 is set in CountDownActive. For
			// example, after one second the count is 2 and spritename[1] is shown.
			if(_countdown>0 && _countdown<=2){
				countNum.spriteName = spritename[_countdown-1];
			}
			if(_countdown==0){
				Debug.Log("_countdown == 0 - MainGameManager._gameMode = " + MainGameManager._gameMode);
				// Modes 2, 4, 5 and 6 have no tutorial to remove; modes 5 and 6 also enable touch.
				if(MainGameManager._gameMode == 0){
					_classicGame.DestroyTutorial();
					GameSceneManager._gameStart = true;
				}
				else if(MainGameManager._gameMode == 1){
					_srpGame.DestroyTutorial();
					SRPGameSceneManager._gameStart = true;
				}
				else if(MainGameManager._gameMode == 2){
					MemoryGameManager._gameStart = true;
				}
				else if(MainGameManager._gameMode == 3){
					_colorGame.DestroyTutorial();
					ColorGameSceneManager._gameStart = true;
				}
				else if(MainGameManager._gameMode == 4){
					PairGameSceneManager._gameStart = true;
				}
				else if(MainGameManager._gameMode == 5){
					ClockGameManager._gameStart = true;
					ClockGameManager._touchState = true;
				}
				else if(MainGameManager._gameMode == 6){
					ResoningGameManager._gameStart = true;
					ResoningGameManager._touchState = true;
				}
				else if(MainGameManager._gameMode == 7){
					_classicTwoGame.DestroyTutorial();
					ClassicTwoGameMainManager._gameStart = true;
				}

				gameObject.SetActive(false);
			}
			else{
				// Plays the sound for counts 2 and 1; a count of zero takes the branch above
				// instead.
				GameObject.Find("SoundController").GetComponent<SoundManager>().SoundCountPlay(_countdown);
			}
		}
	}

	public void CountDownActive() {
		gameObject.SetActive (true);
		_timeCheck = 0;
		_countdown = 3;
		countGage.fillAmount = 0;
		GameObject.Find ("SoundController").GetComponent<SoundManager> ().SoundCountPlay (_countdown);
		countNum.spriteName = "game_Count_Num_3";

	}


}
