/*
 * Shakes the object named "StretchPannel" with iTween for a caller-given strength and duration.
 * Awake builds one shared parameter table, ShakeCamera refills it on each call, and the completion
 * callback resets its amount.
 */
using UnityEngine;
using System.Collections;

public class CameraManager : MonoBehaviour {

	Hashtable _itweenShake;

	GameObject _stretchPannel;
	GameObject _menupannel;

	void Awake () {
		_stretchPannel = GameObject.Find ("StretchPannel");
		_itweenShake = iTween.Hash("amount", Vector3.zero, "time", null, "islocal", true, "ignoretimescale", true, "oncompletetarget", gameObject, "oncomplete", "ShakeAnimationComplete");
	}

	void ShakeAnimationComplete() {
		_itweenShake ["amount"] = Vector3.zero;
	}

	public void ShakeCamera(Vector3 amount, float duration) {
		_itweenShake ["amount"] = amount;
		_itweenShake ["time"] = duration;
		iTween.ShakePosition (_stretchPannel.gameObject, _itweenShake);
	}
}
