/*
 * Shows the mode-select screen and routes each mode button to its MainGameManager scene change.
 * ModeSelectSceneActive turns taps off, plays a short punch-scale, loads the language file and
 * fills every label; ScaleAnimationComplete then turns taps on. Every mode button and
 * Button_Cancle return at once while _touchState is false. The ready popup slides in and out with
 * iTween, with taps off during each slide and back on in its callback. Closing runs a second punch
 * whose callback, PopupDestroy, clears MenuSceneManager._popupState and hides the screen.
 */
using UnityEngine;
using System.Collections;

public class ModeSelectManager : MonoBehaviour
{
	/// <summary>
	/// Public so it can be set in the inspector; when _languages matches no case, whatever value it
	/// already holds is loaded.
	/// </summary>
	public Language defaultLanguage;
	public MainGameManager _gameManager;
	public GameObject _readyPopup; //준비중 팝업
	public GameObject _readyPopupButton; //준비중 팝업 버튼
	public GameObject _newIcon;
	public UILabel _modeTitle;
	public UILabel _modeClassic; //종전모드
	public UILabel _modeCognition; //인식모드,
	public UILabel _modeMemory; //기억모드
	public UILabel _modeColor; //색깔기억
	public UILabel _modePair; //짝 게임
	public UILabel _modeClock; //시계 모드
	public UILabel _modeResoning; //추리오드
	public UILabel _modeReady;
	public UILabel _modeReady0;
	public UILabel _modeReady2;
	public UILabel _modeReady3;
	public UILabel _modeReady4;
	public UILabel _training;
	public UILabel _readyLabel;
	/// <summary>
	/// Shared by the opening and closing punches; Button_Cancle changes its callback, and
	/// ModeSelectSceneActive builds a new one on each opening.
	/// </summary>
	private Hashtable _iTweenScale;
	private Hashtable _iTweenMove;

	/// <summary>
	/// Gate for every mode button and for Button_Cancle; false while an animation on this screen is
	/// running.
	/// </summary>
	private bool _touchState = false;
	
	void Update ()
	{
		// Button_Cancle takes a back press only while touch is on, so the closing punch and the
		// menu state change run once.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Button_Cancle();
			}
		}
	}
	
	
	/// <summary>
	/// 모드선택 화면 활성화
	/// </summary>
	public void ModeSelectSceneActive()
	{
		this.gameObject.SetActive(true);
		_touchState = false;
		
		// Rebuilt here so its callback is ScaleAnimationComplete again, even after Button_Cancle
		// switched it to PopupDestroy.
		_iTweenScale = iTween.Hash("amount", new Vector3(0.2f, 0.2f, 0.2f), "time", 0.1f, "oncompletetarget", this.gameObject, "oncomplete", "ScaleAnimationComplete");
		
		iTween.PunchScale(this.gameObject, _iTweenScale);
		
		switch (MainGameManager._languages) {
		case (int)MainGameManager.Languages.Korean:
			defaultLanguage = Language.Korean;
			break;
		case (int)MainGameManager.Languages.English:
			defaultLanguage = Language.English;
			break;
		case (int)MainGameManager.Languages.Spanish:
			defaultLanguage = Language.Español;
			break;
		default:
			break;
		}
		
		// The file for the chosen language is loaded first, then every label on the screen is
		// filled from it.
		LanguageManager.LoadLanguageFile(defaultLanguage);
		
		_modeTitle.text = LanguageManager.GetText("ModeText");
		_modeClassic.text = LanguageManager.GetText("ModeClassic");
		_modeCognition.text = LanguageManager.GetText("ModeCon");
		_modeMemory.text = LanguageManager.GetText("ModeMemo");
		_modeColor.text = LanguageManager.GetText("ModeColor");
		_modePair.text = LanguageManager.GetText("ModePair");
		_modeClock.text = LanguageManager.GetText("ModeClock");
		_modeResoning.text = LanguageManager.GetText("ModeResoning");
		// Four placeholder labels and _readyLabel all take the Ready text; _modeReady4 takes
		// ModeClassicTwo instead.
		_modeReady.text = LanguageManager.GetText("Ready");
		_modeReady0.text = LanguageManager.GetText("Ready");
		_modeReady2.text = LanguageManager.GetText("Ready");
		_modeReady3.text = LanguageManager.GetText("Ready");
		_modeReady4.text = LanguageManager.GetText("ModeClassicTwo");
		_training.text = LanguageManager.GetText("Training");
		_readyLabel.text = LanguageManager.GetText("Ready");
	}
	
	/// <summary>
	/// 이니메이션을 끝내고 난뒤 touchStateon을 활성화
	/// </summary>
	private void ScaleAnimationComplete()
	{
		_touchState = true;
		// Zeroed so the hash holds no leftover amount until the next punch sets one.
		_iTweenScale["amount"] = new Vector3(0, 0, 0);
	}
	
	/// <summary>
	/// 팝업창이 사라짐
	/// </summary>
	private void PopupDestroy()
	{
		// Clears the flag MenuSceneManager checks before handling the back key, so back works on
		// the menu again.
		MenuSceneManager._popupState = false;
		_iTweenScale["amount"] = new Vector3(0, 0, 0);
		this.gameObject.SetActive(false);
	}

	#region _Button
	/// <summary>
	/// 종전모드 실행
	/// </summary>
	public void Button_Classic()
	{
		if(_touchState==false){
			return;
		}
		
		// Each mode button hides this screen before the click sound and the scene change; the
		// buttons below follow the same steps with their own MainGameManager call.
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().GameSceneStateChange();
	}
	
	
	/// <summary>
	/// 인지모드 실행
	/// </summary>
	public void Button_Cognitive()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().SRPGameSceneStateChange();
	}
	
	/// <summary>
	/// 기억모드 실행
	/// </summary>
	public void Button_Memory()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().MemoryGameSceneStateChange();
	}
	
	
	/// <summary>
	/// 색 기억 모드 실행
	/// </summary>
	public void Button_Color()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ColorGameSceneStateChange();
	}
	
	/// <summary>
	/// 짝 찿기 모드 실행
	/// </summary>
	public void Button_Pair()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().PairGameSceneStateChange();
	}
	
	/// <summary>
	/// 시계 모드
	/// </summary>
	public void Button_Clock()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ClockGameSceneStateChange();
	}
	
	public void Button_Resoning()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ResoningGameSceneStateChange();
	}
	
	public void Button_ClassicTwo()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().ClassicTwoGameSceneStateChange();
	}
	
	public void Button_Training()
	{
		if(_touchState==false){
			return;
		}
		
		this.gameObject.SetActive(false);
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().DailyTrainingSceneStateChange();
	}	
	
	/// <summary>
	/// 트레이닝모드 준비중
	/// </summary>
	public void Button_Ready()
	{
		// This button has no _touchState check; it turns taps off until the slide-in callback,
		// PopupAnimationComplete, turns them back on.
		_readyPopupButton.gameObject.SetActive(true);
		_readyPopup.gameObject.SetActive(true);
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		_touchState = false;

		// Slides the popup to the local origin of its parent.
		_iTweenMove = iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 10f, "speed", 1000f, "easetype", iTween.EaseType.easeOutBack, "oncompletetarget", this.gameObject, "oncomplete", "PopupAnimationComplete");
		
		iTween.MoveTo(_readyPopup, _iTweenMove);
	}
	
	public void Button_RaedyClose()
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		// Taps stay off until PopupCloseAnimationComplete runs after the slide down to -480.
		_touchState = false;
		
		//최대 길이 480
		_iTweenMove = iTween.Hash("position", new Vector3(0, -480, 0), "islocal", true, "time", 2.5f, "speed", 2000f, "easetype", iTween.EaseType.easeOutBack, "oncompletetarget", this.gameObject, "oncomplete", "PopupCloseAnimationComplete");
		
		iTween.MoveTo(_readyPopup, _iTweenMove);
	}
	
	/// <summary>
	/// 팝업창 활성화 연출 끝낸후 초기화
	/// </summary>
	private void PopupAnimationComplete()
	{
		_touchState = true;	
	}
	
	/// <summary>
	/// 팝업창 비활성화 연출 끝낸후 초기화
	/// </summary>
	private void PopupCloseAnimationComplete()
	{
		// Turns taps back on and hides the popup together with its button so neither stays on
		// screen.
		_touchState = true;
		_readyPopup.gameObject.SetActive(false);
		_readyPopupButton.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 메뉴화면 돌아감
	/// </summary>
	public void Button_Cancle() 
	{ 
		if(_touchState==false){
			return;
		}
		// Taps stay off during the closing punch. The menu is switched before the punch. This
		// screen stays active until PopupDestroy runs on completion.
		_touchState = false;
		GameObject.Find("GameManager").GetComponent<MainGameManager>().MenuSceneStateChange();
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		
		// Same punch as on opening, but its callback now hides the screen instead of turning taps
		// on.
		_iTweenScale["amount"] = new Vector3(0.2f, 0.2f, 0.2f);
		_iTweenScale["oncomplete"] = "PopupDestroy";
		
		iTween.PunchScale(this.gameObject, _iTweenScale);
	}
	#endregion _Button
}
