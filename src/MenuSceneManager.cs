/*
 * Drives the main menu screen. MenuSceneActive resets the Google panel, sign-in buttons, sound
 * icons, language picker and flag each time the menu is shown, and may open the Google Play panel.
 * Button handlers close that panel if it is open, play the click sound, then hand off to
 * MainGameManager, SoundManager, the exit popup or Google Play Games. The static _popupState is
 * shared with other screens: handlers that open a popup set it true, and the Android back key here
 * acts only while it is false. The Sleep coroutine restarts itself to grow the Google panel
 * vertically.
 */
using UnityEngine;
using System.Collections;

public class MenuSceneManager : MonoBehaviour
{
	public GameObject Popup_Exit; //종료 팝업
	public GameObject Sound_ON; //사운드 on
	public GameObject Sound_OFF; //사운드 off
	public GameObject GooglePannel; //구글 팩업
	public Transform PannelTransform;// 구글 팝업 크기 조절
	public GameObject SignIn; //구글 게임 로그인 버튼
	public GameObject SignOut; //구글 게임 로그아웃 버튼
	public MainGameManager _gameManager; //메인 게임 매니져
	public UISprite _flags;
	public UIButton _flagsButton;
	public UIPopupList _popupLanguage;
	public NewGameNotice newGameNotice; //뉴비용 업데이트 노티스
	/// <summary>
	/// True while the Google panel is open; each menu button handler checks it and closes the panel
	/// before acting.
	/// </summary>
	private bool _googlePannel = false; //구글 팝업 체크
	/// <summary>
	/// Built in MenuSceneActive and reused by every sound tap; its amount is raised for a shake and
	/// set back to zero on completion.
	/// </summary>
	private Hashtable _itweenShake; //사운드 버튼 진동
	/// <summary>
	/// Current vertical scale of the Google panel while it grows; reset to 0.1 whenever the menu is
	/// shown or the panel is hidden.
	/// </summary>
	private float _sclaeY = 0.1f;
	/// <summary>
	/// Static flag shared with other screens, true while a popup or sub-screen opened from the menu
	/// is up; NewGameNotice and ModeSelectManager set it back to false.
	/// </summary>
	public static bool _popupState = false;

	void Update ()
	{
		// Back opens the exit popup only on Android, only while no popup is flagged, and not while
		// the skin shop is showing.
		if(Application.platform == RuntimePlatform.Android && _popupState == false)
		{
			if(!GlobalData.Instance._skinShopView)
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					Button_Cancle();
				}
			}
		}
	}
	
	/// <summary>
	/// 메인씬 활성화
	/// </summary>
	public void MenuSceneActive()
	{
		this.gameObject.SetActive(true);
		// The panel is hidden and its flags reset so each entry to the menu starts with it closed,
		// even if it was left open before.
		GooglePannel.gameObject.SetActive(false);
		
		_sclaeY = 0.1f;
		_googlePannel = false;
		
		GoogleSignStateUpdate();//구글 로그인 상태
		
		_gameManager._bannerHide();
		
		SoundStateUpdate(); //사운드 상태 
		
		// Syncs the popup list to the stored language; a value matching no case leaves the list as
		// it was.
		switch (MainGameManager._languages) {
		case (int)MainGameManager.Languages.Korean:
			_popupLanguage.value = "한국어";
			break;
		case (int)MainGameManager.Languages.English:
			_popupLanguage.value = "English";
			break;
		case (int)MainGameManager.Languages.Spanish:
			_popupLanguage.value = "Español";
			break;
		default:
			break;
		}
		
		languageFlagUpdate();
		
		// Rebuilt on every activation with a zero amount; Button_Sound raises the amount before
		// shaking and ShakeAnimationComplete zeroes it again.
		_itweenShake = iTween.Hash("amount", new Vector3(0, 0, 0), "time", 0.15f, "islocal", true, "ignoretimescale", true, "oncompletetarget", this.gameObject, "oncomplete", "ShakeAnimationComplete");
		
		// Offers the Google panel on every tenth game count while signed out: a count of 20 opens
		// it, 21 does not, and 0 also opens it.
		if(_gameManager.getData("_gameCount")%10 == 0 && MainGameManager._googleLogin==false)
		{
			GooglePlayPannelView();
		}
	}
	
	#region _Button
	private void Button_SkinShop()
	{
		if(_googlePannel)
			GooglePlayPannelHide();
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().SkinShopSceneStateChange();
	}

	private void Button_Play() 
	{
		if(_googlePannel)
			GooglePlayPannelHide();
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ModeSceneStateChange();
	}

	private void Button_Help() 
	{
		if(_googlePannel)
			GooglePlayPannelHide();
		
		// Set before the help screen opens so the back key here stops opening the exit popup while
		// help is up.
		_popupState = true;
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().HelpSceneStateChange();
	}
	
	private void Button_Sound()
	{
		if(_googlePannel)
			GooglePlayPannelHide();
		
		int _value;
		
		// Toggles between 1 and 0; any value other than 0 becomes 0.
		if(SoundManager._soundState==0)
			_value = 1;
		else
			_value = 0;
		
		SoundManager._soundState = _value;
		SoundStateUpdate();
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().setSoundState();
		
		// Relies on MenuSceneActive having built the hash; the amount stays 10 until the shake
		// completes.
		_itweenShake["amount"] = new Vector3(10,10,10);
		iTween.ShakePosition(this.gameObject, _itweenShake);
	}

	private void Button_Cancle() 
	{ 
		if(_googlePannel)
			GooglePlayPannelHide();
		
		// Marks a popup as open before showing the exit popup, so further back presses on the menu
		// are ignored.
		_popupState = true;
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		Popup_Exit.GetComponent<ExitPopupManager>().ExitPopupSceneActive();
	}
	#endregion _Button
	
	#region _GooglePlay
	/// <summary>
	/// Google play 패널
	/// </summary>
	public void GooglePlayPannelView()
	{
		// A second call while open does nothing, so no second Sleep chain starts.
		if(_googlePannel==false)
		{
			GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
			_googlePannel = true;
			
			// Starts flattened at 0.1 height; Sleep then grows it to full height.
			PannelTransform.localScale = new Vector3(1,0.1f,1);
			GooglePannel.gameObject.SetActive(true);
			StartCoroutine("Sleep", 0.01f);
		}
	}
	
	public void GooglePlayPannelHide()
	{
		if(_googlePannel)
		{
			GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
			
			_sclaeY = 0.1f;
			
			PannelTransform.localScale = new Vector3(1,0.1f,1);
			_googlePannel = false;
			GooglePannel.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Google 로그인 됨 : Google 순위창 로딩
	/// 로그인 안됨 : Google 로그인 창 로딩
	/// </summary>
	public void Button_GoogleGame_Rank()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

		// Signed out, this routes to the login screen with sub-state 1; achievements and war use 0
		// and the sign-in button uses 2, the only difference between those routes.
		if(MainGameManager._googleLogin==false)
		{
			_popupState = true;
			MainGameManager._loginScene = 0;
			MainGameManager._loginSubState = 1;
			
		  	_gameManager.GoogleLoginSceneStateChange();
		}
		else
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
		}
	}
	
	/// <summary>
	/// Google 로그인 됨 : Google 도전과제창 로딩
	/// 로그인 안됨 : Google 로그인 창 로딩
	/// </summary>
	public void Button_GoogleGame_Achievements()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

		if(MainGameManager._googleLogin==false)
		{
			_popupState = true;
			MainGameManager._loginScene = 0;
			MainGameManager._loginSubState = 0;
			
		  	_gameManager.GoogleLoginSceneStateChange();
		}
		else
		{
			GooglePlayGames.PlayGamesPlatform.Instance.ShowAchievementsUI();
		}
	}
	
	/// <summary>
	/// Google 로그인
	/// </summary>
	public void Button_GoogleGame_SignIn()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		_popupState = true;
			MainGameManager._loginScene = 0;
			MainGameManager._loginSubState = 2;
			
		  	_gameManager.GoogleLoginSceneStateChange();
	}
	
	/// <summary>
	/// Google 로그아웃
	/// </summary>
	public void Button_GoogleGame_SignOut()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut();
		
		// Clears the login flag both in memory and in saved data before the buttons are refreshed.
		MainGameManager._googleLogin = false;
		_gameManager.setData("_googleLogin", 0);
		_gameManager.saveData();
		GoogleSignStateUpdate();
	}
	
	public void GoogleSignStateUpdate()
	{
		SignIn.gameObject.SetActive(!MainGameManager._googleLogin);
		SignOut.gameObject.SetActive(MainGameManager._googleLogin);
	}
	#endregion _GooglePlay

	private void SoundStateUpdate()
	{
		// Besides swapping the icons, this starts or stops the title music, so MenuSceneActive
		// also applies the music state.
		if(SoundManager._soundState == 1)
		{
			Sound_ON.gameObject.SetActive(true);
			Sound_OFF.gameObject.SetActive(false);
			GameObject.Find("SoundController").GetComponent<SoundManager>().PlayTitleBGM();
		}
		else
		{
			Sound_ON.gameObject.SetActive(false);
			Sound_OFF.gameObject.SetActive(true);
			GameObject.Find("SoundController").GetComponent<SoundManager>().StopPlayBGM();
		}
	}
	
	#region _VersionButton
	//로그인/로그아웃
	public void Button_More()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		// A saved value of 0 makes the button log in; any other value makes it log out.
		if(_gameManager.getData("_briveVexLogin")==0)
			GameObject.Find("BrivevexManager").GetComponent<BrivevexManager>().onClick_Login();
		else
			GameObject.Find("BrivevexManager").GetComponent<BrivevexManager>().onClick_Logout();
	}
	
	//구글 게임 대전
	public void Button_War()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		//Google 로그인 확인
		if(MainGameManager._googleLogin==false)
		{
			_popupState = true;
			MainGameManager._loginScene = 0;
			MainGameManager._loginSubState = 0;
			
		  	_gameManager.GoogleLoginSceneStateChange();
		}
		else
		{
			// Signed in, this starts a quick multiplayer game; signed out, it routes to the login
			// screen with sub-state 0.
			MultiListener.CreateQuickGame();
		}
	}
	#endregion _VersionButton
	
	/// <summary>
	/// 언어 변경
	/// </summary>
	public void languageChange()
	{
		string _selectedLanguage = _popupLanguage.value;

		// A value matching none of the three keeps the current language, but setLanguage and the
		// flag update still run.
		if(_selectedLanguage == "한국어")
		{
			MainGameManager._languages = (int)MainGameManager.Languages.Korean;
		}
		else if(_selectedLanguage == "English")
		{
			MainGameManager._languages = (int)MainGameManager.Languages.English;
		}
		else if(_selectedLanguage == "Español")
		{
			MainGameManager._languages = (int)MainGameManager.Languages.Spanish;
		}
		
		_gameManager.setLanguage();
		
		languageFlagUpdate();
	}
	
	/// <summary>
	/// 언어 깃발 업데이트
	/// </summary>
	private void languageFlagUpdate()
	{
		switch (MainGameManager._languages) {
		case (int)MainGameManager.Languages.Korean:
			// Both the sprite and the button's normal sprite are set so the button still shows the
			// same flag when it returns to its normal state.
			_flags.spriteName = "Flag-of-South-Korea";
			_flagsButton.normalSprite = "Flag-of-South-Korea";
			break;
		case (int)MainGameManager.Languages.English:
			_flags.spriteName = "Flag-of-United-States";
			_flagsButton.normalSprite = "Flag-of-United-States";
			break;
		case (int)MainGameManager.Languages.Spanish:
			_flags.spriteName = "Flag-of-Spain";
			_flagsButton.normalSprite = "Flag-of-Spain";
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// 진동버튼 클릭 판정 시간 종료후 판정 초기화 함수
	/// </summary>
	private void ShakeAnimationComplete()
	{
		_itweenShake["amount"] = new Vector3(0,0,0);
	}
	
	
	/// <summary>
	/// Pannel 활성화시 크기 변경 효과
	/// </summary>
	/// <param name="time">Time.</param>
	private IEnumerator Sleep(float time)
	{
		yield return new WaitForSeconds(time);
		// Each pass waits 0.01 s, then either pins the scale at exactly 1 or starts the next pass
		// and adds 0.1, so the panel grows in 0.1 steps from 0.1 to full height.
		if(_sclaeY>=1f)
		{
			StopCoroutine("Sleep");
			PannelTransform.localScale = new Vector3(1,1f,1);
		}
		else
		{
			StartCoroutine("Sleep", 0.01f);
			_sclaeY += 0.1f;
			PannelTransform.localScale = new Vector3(1,_sclaeY,1);
		}
	}
}
