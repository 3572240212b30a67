/*
 * Controls one card of the memory game: its face number and the flip animations that turn it face
 * up or face down. Each flip rotates 90 degrees, swaps the sprites while the card is edge-on, then
 * rotates another 90. iTween completion callbacks chain these steps through one shared hashtable.
 * A face-up card asks MemoryGameManager whether it was the right next number, and turns back after
 * half a second if not.
 */
using UnityEngine;
using System.Collections;

public class MemoryCardButtonController : MonoBehaviour {

	public MemoryGameManager _memoryGameManager;

	public GameObject _rotationObject;
	public GameObject _cardNumObject;

	public Transform _traonsform;

	public UISprite _cardBack;
	public UISprite _cardNumSprite;

	private int _index;
	private bool _touchState;
	private Hashtable _iTweenRotate;

	private string[] spriteName = new string[]{"memory_Num_1","memory_Num_2","memory_Num_3","memory_Num_4","memory_Num_5",
		"memory_Num_6","memory_Num_7","memory_Num_8","memory_Num_9","memory_Num_10","memory_Num_11","memory_Num_12"};

	/// <summary>
	/// _value must be 1 to 12, because it indexes spriteName as _value - 1; for example, 1 shows
	/// "memory_Num_1".
	/// </summary>
	public void CardSetting(int _value){
		_touchState = true;
		_index = _value;
		_cardNumSprite.spriteName = spriteName[_index-1];
		_cardNumObject.gameObject.SetActive (false);

		_memoryGameManager = GameObject.Find("07_MemoryGame").GetComponent<MemoryGameManager>();
	}

	public void CardView(){
		_touchState = true;
		// The Vector2 converts to a Vector3 with z = 0, so this resets all three angles.
		_traonsform.transform.localEulerAngles = new Vector2(0,0);
		// This creates the shared hashtable, which Button_Card_Flip and ErrorCard modify, so
		// CardView must run before them. Values changed there, such as time, persist into later
		// tweens.
		_iTweenRotate = iTween.Hash("name", "rotate_" + _index, "amount", new Vector3(0, 90, 0), "islocal", true, "time", 0.02f, "easetype", iTween.EaseType.linear, 
		                            "oncompletetarget", gameObject, "oncomplete", "CardViewComplete");
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	void CardViewComplete(){
		_cardBack.spriteName = "memory_cardFore";
		_cardNumObject.gameObject.SetActive(true);
		_iTweenRotate ["oncomplete"] = "";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}

	void CardHide(){

	}

	public void Button_Card_Flip(){
		// _touchState blocks taps while a flip is running or the card is face up.
		if(!_touchState){
			return;
		}
		if(MemoryGameManager._countState){
			CardCountCheck();
		}else{
		// Any earlier tween of this card is stopped so the rotation starts from zero.
		iTween.StopByName("rotate_" + _index);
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
		// The face-up angle (y = 180) is set before the result is checked.
		_traonsform.transform.localEulerAngles = new Vector2(0,180);
		// A false result turns the card face down after a 0.5 s wait.
		if(!_memoryGameManager.getNextNumber(_index)){
			StartCoroutine("CardFrontFlipStart", 0.5f);
		}
	}

	private IEnumerator CardFrontFlipStart(float time){
		yield return new WaitForSeconds(time);

		StopCoroutine("CardFrontFlipStart");
		_iTweenRotate ["amount"] = new Vector3(0, -90, 0);
		_iTweenRotate ["oncomplete"] = "FlipBackAnimationStart";
		iTween.RotateAdd(_rotationObject.gameObject, _iTweenRotate);
	}
}
