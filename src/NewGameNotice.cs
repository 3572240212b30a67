/*
 * Shows a notice popup; OK plays the click sound, hides it and clears MenuSceneManager._popupState
 * so the menu's back key works again.
 */
using UnityEngine;

public class NewGameNotice : MonoBehaviour
{
	/// <summary>
	/// 팝업창 활성화
	/// </summary>
	public void NoticeActive()
	{
		this.gameObject.SetActive(true);
	}
	
	//확인 버튼
	public void Button_OK() 
	{ 
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		this.gameObject.SetActive(false);
		MenuSceneManager._popupState = false;
	}
}
