using UnityEngine;
using System.Collections;

/// <summary>
/// One pair card: shows its pair's picture during the preview and, when tapped, flips and reports
/// its board index to PairGameSceneManager. A mismatched pair is turned back by the manager.
/// </summary>
public class PairCardButtonController : MonoBehaviour {

	public PairGameSceneManager _pairGameManager;

	public GameObject _rotationObject;
	public GameObject _cardNumObject;

	public Transform _traonsform;

	public UISprite _cardBack;
	public UISprite _cardNumSprite;

	private int _index;
	private bool _touchState;
	private Hashtable _iTweenRotate;

	// 짝 번호(0~5)별 카드 그림
	private string[] spriteName = new string[]{"pair_Num_1","pair_Num_2","pair_Num_3","pair_Num_4","pair_Num_5","pair_Num_6"};

	public void CardSetting(int _value, int _pairId){
		_touchState = true;
		// _value is the card's place on the board (0 to MAXCOUNT-1), the number reported to
		// getNextNumber; _pairId (0 to 5) only picks the picture.
		_index = _value;
		_cardNumSprite.spriteName = spriteName[_pairId];
		_cardNumObject.gameObject.SetActive (false);

		// The hash is made here, not in CardView, so ErrorCard also works on a card the preview
		// has not turned yet.
		_iTweenRotate = iTween.Hash("name", "pairRotate_" + _index, "amount", new Vector3(0, 90, 0), "islocal", true, "time", 0.02f, "easetype", iTween.EaseType.linear, 
		                            "oncompletetarget", gameObject, "oncomplete", "CardViewComplete");

		_pairGameManager = GameObject.Find("10_PairGame").GetComponent<PairGameSceneManager>();
	}

	public void CardView(){
		_touchState = true;
		_traonsform.transform.localEulerAngles = new Vector2(0,0);
		// The reveal turns 90 degrees, swaps to the face sprite, then turns another 90.
		_iTweenRotate ["amount"] = new Vector3(0, 90, 0);
		_iTweenRotate ["time"] = 0.02f;
		_iTweenRotate ["oncomplete"] = "CardViewComplete";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	void CardViewComplete(){
		_cardBack.spriteName = "memory_cardFore";
		_cardNumObject.gameObject.SetActive(true);
		// The empty callback stops the second half from calling CardViewComplete again.
		_iTweenRotate ["oncomplete"] = "";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	public void Button_Card_Flip(){
		// An open card takes no taps until the manager turns it back with ErrorCard.
		if(!_touchState){
			return;
		}
		// During the preview the card is already face up, so the tap is checked straight away; before
		// the preview has turned it over, the tap is not taken.
		if(PairGameSceneManager._countState){
			if(!_cardNumObject.gameObject.activeSelf){
				return;
			}
			CardCountCheck();
		}else{
			// Stops any reveal still running so the two rotations do not add up on the same object.
			iTween.StopByName("pairRotate_" + _index);
			_traonsform.transform.localEulerAngles = new Vector2(0,0);
			_touchState = false;
			_iTweenRotate ["amount"] = new Vector3(0, 90, 0);
			_iTweenRotate ["time"] = 0.02f;
			_iTweenRotate ["oncomplete"] = "FlipAnimationComplete";
			iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
		}
	}

	void FlipAnimationComplete(){
		_cardBack.spriteName = "memory_cardFore";
		_cardNumObject.gameObject.SetActive(true);
		_iTweenRotate ["oncomplete"] = "CardCountCheck";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	public void ErrorCard(){
		_touchState = true;
		_traonsform.transform.localEulerAngles = new Vector2(0,180);
		_iTweenRotate ["time"] = 0.01f;
		_iTweenRotate ["amount"] = new Vector3(0, -90, 0);
		_iTweenRotate ["oncomplete"] = "FlipBackAnimationStart";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	void FlipBackAnimationStart(){
		_touchState = true;
		_cardBack.spriteName = "memory_cardBack";
		_cardNumObject.gameObject.SetActive(false);
		_iTweenRotate ["amount"] = new Vector3(0, -90, 0);
		_iTweenRotate ["oncomplete"] = "FlipBackAnimationComplete";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	void FlipBackAnimationComplete(){
		_traonsform.transform.localEulerAngles = new Vector2(0,0);
	}

	private void CardCountCheck(){
		_touchState = false;
		// Face up at 180 degrees. The answer is not used here: on a mismatch the manager's
		// CardInit coroutine turns both cards back.
		_traonsform.transform.localEulerAngles = new Vector2(0,180);
		_pairGameManager.getNextNumber(_index);
	}
}
