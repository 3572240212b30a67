/*
 * Initializes saved data, shows the logo, and after 2.5 seconds loads the scene matching the
 * stored "_skin" value.
 */
using UnityEngine;
using System.Collections;

/*
 * 전체 로고씬
 */

public class LogoSceneManager : MonoBehaviour {

	public void LogoSceneActive() {
		GlobalData.Instance.DataManagerInit ();

		gameObject.SetActive (true);
		StartCoroutine ("Sleep", 2.5f);
	}

	IEnumerator Sleep(float time) {
		yield return new WaitForSeconds(time);
		StopCoroutine("Sleep");

		// Data is initialized in LogoSceneActive before this runs. Skin values 0 to 3 map to
		// scenes, and any other value loads nothing.
		if (GlobalData.Instance._dataManger.getData ("_skin") == 0) {
			Application.LoadLevel ("MainUI");
		} else if (GlobalData.Instance._dataManger.getData ("_skin") == 1) {
			Application.LoadLevel("FreeSkinScene");
		} else if (GlobalData.Instance._dataManger.getData ("_skin") == 2) {
			Application.LoadLevel("SeaSkinUIScene");
		} else if (GlobalData.Instance._dataManger.getData ("_skin") == 3) {
			Application.LoadLevel("PaperSkinScene");
		}
	}
}
