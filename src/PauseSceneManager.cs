/*
 * Runs the in-game pause popup. PauseSceneActive slides the popup into place and shows the banner;
 * each exit (resume, replay, menu) slides it up to y 480 with the same iTween hash, changing only
 * the target and callback name. The callback then acts on MainGameManager._gameMode, 0 to 7:
 * resuming sets that mode's static _gameStart, while replay and menu find the mode's scene object
 * by name and call RePlay or MenuSceneLoad. Each callback ends by hiding the pause popup.
 */
using UnityEngine;
using System.Collections;

public class PauseSceneManager : MonoBehaviour
{
	public MainGameManager _mainGameManager;
	public GameObject Sound_ON;
	public GameObject Sound_OFF;
	public UISprite _popupSprite;
	
	/// <summary>
	/// Built in PauseSceneActive and reused by every slide; PauseSceneDestroy, GameInit and
	/// MenuReturn overwrite its position and oncomplete.
	/// </summary>
	private Hashtable _iTweenMove;
	private Hashtable _itweenShake;
	
	void Update ()
	{
		// A back press resumes only while no slide-out has begun, so it cannot replace the
		// restart or menu callback.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape) && (string)_iTweenMove["oncomplete"] == "")
			{
				PauseSceneDestroy();
			}
		}
	}
	
	
	/// <summary>
	/// 일시정지 팝업창 활성화
	/// </summary>
	public void PauseSceneActive() 
	{
		this.gameObject.SetActive(true);
		
		SoundStateUpdate();
		
		// Rebuilt on each opening with a zero amount; Button_Sound sets 15 before shaking and
		// ShakeAnimationComplete zeroes it.
		_itweenShake = iTween.Hash("amount", new Vector3(0, 0, 0), "time", 0.15f, "islocal", true, "ignoretimescale", true, "oncompletetarget", this.gameObject, "oncomplete", "ShakeAnimationComplete");
		
		// No callback name is given for the slide in; each exit method fills one in before sliding
		// out.
		_iTweenMove = iTween.Hash("position", new Vector3(0, 0, 0), "islocal", true, "time", 10f, "speed", 1000f, "easetype", iTween.EaseType.easeOutBack, "oncompletetarget", this.gameObject, "oncomplete", "");
		
		iTween.MoveTo(_popupSprite.gameObject, _iTweenMove);
		
		// The banner shown here is hidden again in PauseSceneDestroy.
		_mainGameManager._bannerView(true);
	}

	/// <summary>
	/// 일시정지 팝업창 비활성화
	/// </summary>
	public void PauseSceneDestroy()
	{
		_mainGameManager._bannerHide();

		_iTweenMove["position"] = new Vector3(0, 480, 0);
		_iTweenMove["oncomplete"] = "DestroyComplete";
		iTween.MoveTo(_popupSprite.gameObject, _iTweenMove);
	}
	
	/// <summary>
	/// 팝업창이 사라진 뒤 게임 다시 시작
	/// </summary>
	private void DestroyComplete()
	{
		// Only the running mode's flag is set; modes 5 and 6 also re-enable touch, mode 5 also
		// resumes the music, and any other value just hides the popup.
		if(MainGameManager._gameMode==0)
		{
			GameSceneManager._gameStart = true;
		}
		else if(MainGameManager._gameMode==1)
		{
			SRPGameSceneManager._gameStart = true;
		}
		else if(MainGameManager._gameMode==2)
		{
			MemoryGameManager._gameStart = true;
		}
		else if(MainGameManager._gameMode==3)
		{
			ColorGameSceneManager._gameStart = true;
		}
		else if(MainGameManager._gameMode==4)
		{
			PairGameSceneManager._gameStart = true;
		}
		else if(MainGameManager._gameMode==5)
		{
			GameObject.Find("SoundController").GetComponent<SoundManager>().ResumeBGM();
			
			ClockGameManager._gameStart = true;
			ClockGameManager._touchState = true;
		}
		else if(MainGameManager._gameMode==6)
		{
			ResoningGameManager._gameStart = true;
			ResoningGameManager._touchState = true;
		}
		else if(MainGameManager._gameMode==7)
		{
			ClassicTwoGameMainManager._gameStart = true;
		}
		
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 일시정지 팝업창이 끝난 뒤 팝업을 숨김
	/// </summary>
	public void GameInit()
	{
		_iTweenMove["position"] = new Vector3(0, 480, 0);
		_iTweenMove["oncomplete"] = "GameReStart";
		iTween.MoveTo(_popupSprite.gameObject, _iTweenMove);
	}
	
	/// <summary>
	/// 팝업창이 사라진 뒤 게임 RePlay
	/// </summary>
	private void GameReStart()
	{
		if(MainGameManager._gameMode==0)
		{
			// GameObject.Find returns only active objects, so the running mode's scene object must
			// still be active when this callback fires.
			GameObject.Find("04_Game").GetComponent<GameSceneManager>().RePlay();
		}
		else if(MainGameManager._gameMode==1)
		{
			GameObject.Find("06_SRPGame").GetComponent<SRPGameSceneManager>().RePlay();
		}
		else if(MainGameManager._gameMode==2)
		{
			GameObject.Find("07_MemoryGame").GetComponent<MemoryGameManager>().RePlay();
		}
		else if(MainGameManager._gameMode==3)
		{
			GameObject.Find("11_ColorGame").GetComponent<ColorGameSceneManager>().RePlay();
		}
		else if(MainGameManager._gameMode==4)
		{
			GameObject.Find("10_PairGame").GetComponent<PairGameSceneManager>().RePlay();
		}
		else if(MainGameManager._gameMode==5)
		{
			GameObject.Find("12_ClockGame").GetComponent<ClockGameManager>().RePlay();
		}
		else if(MainGameManager._gameMode==6)
		{
			GameObject.Find("13_ResoningGame").GetComponent<ResoningGameManager>().RePlay();
		}
		else if(MainGameManager._gameMode==7)
		{
			GameObject.Find("08_ClassicTwoGame").GetComponent<ClassicTwoGameMainManager>().RePlay();
		}
		
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// 일시정지 팝업창이 끝난 뒤 팝업을 숨김
	/// </summary>
	public void MenuReturn()
	{
		_iTweenMove["position"] = new Vector3(0, 480, 0);
		_iTweenMove["oncomplete"] = "MenuSceneLoad";
		iTween.MoveTo(_popupSprite.gameObject, _iTweenMove);
	}
	
	/// <summary>
	/// 팝업창이 사라진 뒤 메인메뉴로 돌아감
	/// </summary>
	private void MenuSceneLoad()
	{
		//종전모드
		if(MainGameManager._gameMode==0)
		{
			GameObject.Find("04_Game").GetComponent<GameSceneManager>().MenuSceneLoad();
		}
		//인지모드
		else if(MainGameManager._gameMode==1)
		{
			GameObject.Find("06_SRPGame").GetComponent<SRPGameSceneManager>().MenuSceneLoad();
		}
		//기억모드
		else if(MainGameManager._gameMode==2)
		{
			GameObject.Find("07_MemoryGame").GetComponent<MemoryGameManager>().MenuSceneLoad();
		}
		//색 기억모드
		else if(MainGameManager._gameMode==3)
		{
			GameObject.Find("11_ColorGame").GetComponent<ColorGameSceneManager>().MenuSceneLoad();
		}
		//짝 찿기 모드
		else if(MainGameManager._gameMode==4)
		{
			GameObject.Find("10_PairGame").GetComponent<PairGameSceneManager>().MenuSceneLoad();
		}
		//시계
		else if(MainGameManager._gameMode==5)
		{
			GameObject.Find("12_ClockGame").GetComponent<ClockGameManager>().MenuSceneLoad();
		}
		//추리
		else if(MainGameManager._gameMode==6)
		{
			GameObject.Find("13_ResoningGame").GetComponent<ResoningGameManager>().MenuSceneLoad();
		}
		//MIMIC
		else if(MainGameManager._gameMode==7)
		{
			GameObject.Find("08_ClassicTwoGame").GetComponent<ClassicTwoGameMainManager>().MenuSceneLoad();
		}
		
		//트레이닝 모드
		if(MainGameManager._trainingState)
		{
			MainGameManager._trainingState = false;
			GameObject.Find("79_DailyTrainingScene").SetActive(false);
		}
		
		GameObject.Find("GameManager").GetComponent<MainGameManager>().MenuSceneStateChange();
		this.gameObject.SetActive(false);
	}
	
	#region _Button
	//이어하기
	public void Button_Resume() 
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		PauseSceneDestroy();
	}

	//다시 시작
	public void Button_Replay() 
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameInit();
	}

	//메인메뉴로 돌아감
	public void Button_Menu() 
	{
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		MenuReturn();
	}

	//사운드 변경
	public void Button_Sound()
	{
		int _value;
		
		// Toggles 0 and 1 as on the menu; any non-zero value becomes 0.
		if(SoundManager._soundState==0)
			_value = 1;
		else
			_value = 0;
		
		SoundManager._soundState = _value;
		SoundStateUpdate();
		
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		GameObject.Find("GameManager").GetComponent<MainGameManager>().setSoundState();
		
		// A stronger shake than the menu's, applied to the popup sprite rather than to this
		// object.
		_itweenShake["amount"] = new Vector3(15,15,15);
		iTween.ShakePosition(_popupSprite.gameObject, _itweenShake);
	}
	#endregion _Button
	
	/// <summary>
	/// Only swaps the icons; unlike the menu's version it does not start or stop music.
	/// </summary>
	private void SoundStateUpdate()
	{
		if(SoundManager._soundState == 1)
		{
			Sound_ON.gameObject.SetActive(true);
			Sound_OFF.gameObject.SetActive(false);
		}
		else
		{
			Sound_ON.gameObject.SetActive(false);
			Sound_OFF.gameObject.SetActive(true);
		}
	}
	
	//버튼 흔들기 종료
	private void ShakeAnimationComplete()
	{
		// Zeroed after each shake so the reused hash carries no leftover amount.
		_itweenShake["amount"] = new Vector3(0,0,0);
	}

}
