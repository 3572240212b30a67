/*
 * Runs the skin shop: a main grid of four skins (0 basic, 1 free, 2 sea, 3 crayon) and a detail
 * view for one skin with a buy-or-use button. Ownership flags and the applied skin are read and
 * written by key through GlobalData's data manager. Tapping a skin opens its detail view unless it
 * is already applied. Button_Buy then either starts an in-app purchase for an unowned skin or
 * applies it. Applying a skin other than the one in use when the shop opened loads that skin's
 * scene.
 */
using UnityEngine;

public class SkinShopManager : MonoBehaviour {

	public GameObject _objectShopMain;
	public GameObject _objectSkinDetail;
	public GameObject _objectDetailViewBasicSkin;
	public GameObject _objectDetailViewFreeSkin;
	public GameObject _objectDetailViewSeaSkin;
	public GameObject _objectDetailViewCreyonSkin;


	public GameObject _starObject;
	public UISprite _most_Text;

	public GameObject _seaskin_Ribon;
	public UISprite _seaskin_Ribon_Text;

	public GameObject _paperskin_Ribon;
	public UISprite _paperskin_Ribon_Text;
	
	public GameObject _freeskin_Ribon;
	public UISprite _freeskin_Ribon_Text;

	public UISprite _button_Text_Buy;

	public Transform _apllySkin;




	/// <summary>
	/// True while a skin's detail view is shown, and it decides what the Android back key does.
	/// </summary>
	private bool _detailView;
	/// <summary>
	/// Skin applied when the shop opened, compared against in Button_SkinApply.
	/// </summary>
	private int _selectSkin;
	/// <summary>
	/// Skin shown in the detail view, 0 to 3, matching the "_skin" values.
	/// </summary>
	private int _detailSkin;

	private Vector2 _skinPosition;



	void Update () {
		
		// The Android back key leaves the detail view first, and closes the shop only from the
		// main grid.
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			if(!_detailView){
				Button_ShopClose();
			}else{
				Button_Cancle();
			}
		}
		
	}


	public void SkinShopSceneActive(){
		_selectSkin = GlobalData.Instance._dataManger.getData("_skin");

		_detailSkin = 0;
		_detailView = false;

		this.gameObject.SetActive(true);
		_objectShopMain.gameObject.SetActive(true);
		_objectDetailViewBasicSkin.gameObject.SetActive(false);
		_objectDetailViewFreeSkin.gameObject.SetActive(false);
		_objectDetailViewSeaSkin.gameObject.SetActive(false);
		_objectDetailViewCreyonSkin.gameObject.SetActive(false);
		_objectSkinDetail.gameObject.SetActive(false);

		// English sprites are set first and replaced below only for Korean, so any other language
		// shows English.
		_button_Text_Buy.spriteName = "Button_Text_Money";
		_most_Text.spriteName = "Text_Most_Eng";
		_seaskin_Ribon_Text.spriteName = "Text_Ads_Eng";
		_paperskin_Ribon_Text.spriteName = "Text_Ads_Eng";
		_freeskin_Ribon_Text.spriteName = "Text_Ads_Eng";

		// A flag of 1 marks an owned skin, whose ad ribbon is hidden; ribbons are hidden here but
		// never shown again.
		if(GlobalData.Instance._dataManger.getData("_seaSkin")==1){
			_seaskin_Ribon.gameObject.SetActive(false);
		}
		if(GlobalData.Instance._dataManger.getData("_paperSkin")==1){
			_paperskin_Ribon.gameObject.SetActive(false);
		}
		if(GlobalData.Instance._dataManger.getData("_freeSkin")==1){
			_freeskin_Ribon.gameObject.SetActive(false);
		}

		switch(MainGameManager._languages){
		case (int)MainGameManager.Languages.Korean:
			_most_Text.spriteName = "Text_Most_Kor";
			break;
		}
		switch(MainGameManager._languages){
		case (int)MainGameManager.Languages.Korean:
			_seaskin_Ribon_Text.spriteName = "Text_Ads_Kor";
			break;
		}
		switch(MainGameManager._languages){
		case (int)MainGameManager.Languages.Korean:
			_paperskin_Ribon_Text.spriteName = "Text_Ads_Kor";
			break;
		}
		switch(MainGameManager._languages){
		case (int)MainGameManager.Languages.Korean:
			_freeskin_Ribon_Text.spriteName = "Text_Ads_Kor";
			break;
		}

		SkinApllyPositionUpdate();
	}


	public void Button_BasicSkin(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		// The applied skin opens no detail view. The basic skin needs no purchase, so its button
		// always reads "Use".
		if(GlobalData.Instance._dataManger.getData("_skin") == 0){
			return;
		}

		_button_Text_Buy.spriteName = "Button_Text_Use";

		_detailSkin = 0;
		_detailView = true;

		_objectShopMain.gameObject.SetActive(false);
		_objectSkinDetail.gameObject.SetActive(true);
		_objectDetailViewBasicSkin.gameObject.SetActive(true);
	}


	public void Button_FreeSkin(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		if(GlobalData.Instance._dataManger.getData("_skin") == 1){
			return;
		}

		_button_Text_Buy.spriteName = "Button_Text_Money";
		// An unowned skin shows the price text and an owned one shows "Use".
		if(GlobalData.Instance._dataManger.getData("_freeSkin")==1){
			_button_Text_Buy.spriteName = "Button_Text_Use";
		}

		_detailSkin = 1;
		_detailView = true;

		_objectShopMain.gameObject.SetActive(false);
		_objectSkinDetail.gameObject.SetActive(true);
		_objectDetailViewFreeSkin.gameObject.SetActive(true);
	}
	
	public void Button_SeaSkin(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		if(GlobalData.Instance._dataManger.getData("_skin") == 2){
			return;
		}

		_button_Text_Buy.spriteName = "Button_Text_Money";
		if(GlobalData.Instance._dataManger.getData("_seaSkin")==1){
			_button_Text_Buy.spriteName = "Button_Text_Use";
		}

		_detailSkin = 2;
		_detailView = true;
		
		_objectShopMain.gameObject.SetActive(false);
		_objectSkinDetail.gameObject.SetActive(true);
		_objectDetailViewSeaSkin.gameObject.SetActive(true);
	}

	public void Button_CreyonSkin(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		if(GlobalData.Instance._dataManger.getData("_skin") == 3){
			return;
		}

		_button_Text_Buy.spriteName = "Button_Text_Money";
		// The crayon skin's ownership is stored under "_paperSkin".
		if(GlobalData.Instance._dataManger.getData("_paperSkin")==1){
			_button_Text_Buy.spriteName = "Button_Text_Use";
		}
		
		_detailSkin = 3;
		_detailView = true;
		
		_objectShopMain.gameObject.SetActive(false);
		_objectSkinDetail.gameObject.SetActive(true);
		_objectDetailViewCreyonSkin.gameObject.SetActive(true);
	}

	public void Button_ShopClose(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		_detailSkin = 0;
		_detailView = false;

		GlobalData.Instance._skinShopView = false;

		this.gameObject.SetActive(false);
		GameObject.Find("GameManager").GetComponent<MainGameManager>().MenuSceneStateChange();
	}

	public void Button_Cancle(){
		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();
		_detailSkin = 0;
		_detailView = false;

		_objectShopMain.gameObject.SetActive(true);
		_objectDetailViewBasicSkin.gameObject.SetActive(false);
		_objectDetailViewFreeSkin.gameObject.SetActive(false);
		_objectDetailViewSeaSkin.gameObject.SetActive(false);
		_objectDetailViewCreyonSkin.gameObject.SetActive(false);
		_objectSkinDetail.gameObject.SetActive(false);
	}

	public void Button_Buy(){

		GameObject.Find("SoundController").GetComponent<SoundManager>().SoundButtonPlay();

		// Skins with an ownership flag of 0 go to in-app billing. GlobalData._buySkinIndex is set
		// before the purchase starts, and the ownership flag is not set here. Owned skins, and
		// skin 0, are applied directly.
		switch (_detailSkin) {
		case 0:
			Button_SkinApply();
			break;
		case 1:
			if(GlobalData.Instance._dataManger.getData("_freeSkin")==0){
				GlobalData.Instance._buySkinIndex = 1;
				GameObject.Find("BrivevexManager").GetComponent<BrivevexManager>().onClick_InAppBilling("CrackSkin", 500);
			}else{
				Button_SkinApply();
			}
			break;
		case 2:
			if(GlobalData.Instance._dataManger.getData("_seaSkin")==0){
				GlobalData.Instance._buySkinIndex = 2;
				GameObject.Find("BrivevexManager").GetComponent<BrivevexManager>().onClick_InAppBilling("SummerSkin", 500);
			}else{
				Button_SkinApply();
			}
			break;
		case 3:
			if(GlobalData.Instance._dataManger.getData("_paperSkin")==0){
				GlobalData.Instance._buySkinIndex = 3;
				GameObject.Find("BrivevexManager").GetComponent<BrivevexManager>().onClick_InAppBilling("CrayonSkin", 500);
			}else{
				Button_SkinApply();
			}
			break;
		}
	}


	public void Button_SkinApply(){
		// The choice is saved before any scene change, so the loaded scene can read the new value.
		GlobalData.Instance._dataManger.setData("_skin",_detailSkin);
		SkinApllyPositionUpdate();

		ButtonStateChange();

		// A skin other than the one in use at opening needs its own scene: 0 MainUI, 1
		// FreeSkinScene, 2 SeaSkinUIScene, 3 PaperSkinScene. GlobalData's _skinChange and
		// _detailViewSkineIndex are set before the load.
		if(_selectSkin != _detailSkin) {
			GlobalData.Instance._skinChange = true;
			GlobalData.Instance._detailViewSkineIndex = _detailSkin;
			if(GlobalData.Instance._dataManger.getData("_skin")==0){
				Application.LoadLevel("MainUI");
			}else if(GlobalData.Instance._dataManger.getData("_skin")==1){
				Application.LoadLevel("FreeSkinScene");
			}else if(GlobalData.Instance._dataManger.getData("_skin")==2){
				Application.LoadLevel("SeaSkinUIScene");
			}else if(GlobalData.Instance._dataManger.getData("_skin")==3){
				Application.LoadLevel("PaperSkinScene");
			}
			
		} else {
			// The same skin is kept, so only the detail view closes.
			_detailView = false;
			_objectDetailViewBasicSkin.gameObject.SetActive(false);
			_objectDetailViewFreeSkin.gameObject.SetActive(false);
			_objectDetailViewSeaSkin.gameObject.SetActive(false);
			_objectDetailViewCreyonSkin.gameObject.SetActive(false);
			_objectSkinDetail.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Moves the applied-skin marker onto the saved skin's grid cell; skin 2, for example, goes to
	/// (170, 75) at the top right. A value outside 0 to 3 leaves the marker wherever _skinPosition
	/// last put it.
	/// </summary>
	private void SkinApllyPositionUpdate(){
		switch (GlobalData.Instance._dataManger.getData("_skin")) {
		case 0:
			_skinPosition = new Vector2(-170,75);
			break;
		case 1:
			_skinPosition = new Vector2(170,-120);
			break;
		case 2:
			_skinPosition = new Vector2(170,75);
			break;
		case 3:
			_skinPosition = new Vector2(-170,-120);
			break;
		}
		_apllySkin.transform.localPosition = _skinPosition;

	}

	public void ButtonStateChange(){
		
		// After an apply the button reads "Use", and the ribbon of every owned skin is hidden.
		_button_Text_Buy.spriteName = "Button_Text_Use";
		
		if(GlobalData.Instance._dataManger.getData("_seaSkin")==1){
			_seaskin_Ribon.gameObject.SetActive(false);
		}
		if(GlobalData.Instance._dataManger.getData("_paperSkin")==1){
			_paperskin_Ribon.gameObject.SetActive(false);
		}
		if(GlobalData.Instance._dataManger.getData("_freeSkin")==1){
			_freeskin_Ribon.gameObject.SetActive(false);
		}
	}

}
