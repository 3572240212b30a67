/*
 * Waits two seconds, then hands over to the logo scene and hides itself.
 */
using UnityEngine;
using System.Collections;

public class InfoSceneManager : MonoBehaviour {

	public LogoSceneManager _logoSceneManager;

	void Start () {
		StartCoroutine ("Sleep", 2f);
	}

	IEnumerator Sleep(float time) {
		yield return new WaitForSeconds(time);
		StopCoroutine("Sleep");
		_logoSceneManager.LogoSceneActive();
		gameObject.SetActive (false);
	}
}
