/*
 * Tracks a life count starting at 5, shows it as a digit sprite, and shakes the heart icon on each
 * loss. When lives run out it opens the result screen of the current game mode. init must run
 * before lifeLoss, since it builds the shake table.
 */
using UnityEngine;
using System.Collections;

/*
 * ClassicGameManager에서 게임 중에 하트 이미지를 조정하는 스크립트.
 */ 

public class GameHeartController : MonoBehaviour {
	
	// 하트 숫자 스프라이트
	public UISprite heartNum;

	// 하트 스프라이트
	public GameObject heartImage;

	// 생명력
	private int _life;
	// 흔들림 이미 움직임 효과를 위한 변수
	Hashtable _itweenShake;
	// 하트 숫자의 스프라이트 경로
	private string[] heartSpriteName = {
		"game_Heart_Num_0"
		,"game_Heart_Num_1"
		,"game_Heart_Num_2"
		,"game_Heart_Num_3"
		,"game_Heart_Num_4"
		,"game_Heart_Num_5"
		,"game_Heart_Num_6"
		,"game_Heart_Num_7"
		,"game_Heart_Num_8"
		,"game_Heart_Num_9"
	};

	public void init () {
		_life = 5;
		heartNum.spriteName = "game_Heart_Num_5";
		_itweenShake = iTween.Hash("amount", Vector3.zero, "time", 0.15f, "islocal", true, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "ShakeAnimationComplete");
	}

	public void HeartControllerUpdate () {
		// _life indexes the ten digit sprites, so it must stay within 0 to 9.
		heartNum.spriteName = heartSpriteName[_life];
	}

	// 라이프 손실
	public void lifeLoss () {
		_life--;
		_itweenShake ["amount"] = new Vector3 (15, 15, 15);
		iTween.ShakePosition (heartImage.gameObject, _itweenShake);

		// Game Over
		if (_life <= 0) {
			// Clamped so the sprite index never goes below 0. Modes other than 0, 1, 3 and 7 stay
			// at zero lives with no result screen opened here.
			_life = 0;
			if(MainGameManager._gameMode == 0){
				GameObject.Find ("04_Game").GetComponent<GameSceneManager> ().GameResultSceneActive();
			}
			else if(MainGameManager._gameMode == 1){
				GameObject.Find ("06_SRPGame").GetComponent<SRPGameSceneManager> ().GameResultSceneActive();
			}
			else if(MainGameManager._gameMode == 3){
				GameObject.Find ("11_ColorGame").GetComponent<ColorGameSceneManager> ().GameResultSceneActive();
			}
			else if(MainGameManager._gameMode == 7){
				GameObject.Find ("08_ClassicTwoGame").GetComponent<ClassicTwoGameMainManager> ().GameResultSceneActive();
			}
		}
		HeartControllerUpdate ();
	}

	void ShakeAnimationComplete() {
		_itweenShake ["amount"] = Vector3.zero;
	}
}
