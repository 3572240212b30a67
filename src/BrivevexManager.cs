/*
 * Connects the game to a PGManUnity_Android component on the same object. Start fetches that
 * component, sets its app id and subscribes LoginResult and IABResult to its callbacks, so Start
 * must run before any onClick handler uses mPGMan. The onClick handlers start login, an in-app
 * purchase and release. A successful login sets "_briveVexLogin" to 1 through MainGameManager, and
 * logout sets it to 0. A purchase result marks the skin chosen by
 * GlobalData.Instance._buySkinIndex as owned and refreshes the SkinShop buttons.
 */
using UnityEngine;

public class BrivevexManager : MonoBehaviour {

	private PGManUnity_Android mPGMan;

	void Start () 
	{		
		mPGMan = this.GetComponent<PGManUnity_Android> ();
		mPGMan.PGMAN_AppID = "YOUR_PGMAN_APP_ID";

		mPGMan.LoginResult_Call += LoginResult;
		mPGMan.IABResult_Call += IABResult;
	}

	
	public void LoginResult(PGManUnity_Android.JSONAuthResult PGManAuthResult) 
	{
		bool result = PGManAuthResult.result;
		string account = PGManAuthResult.account;
		string name = PGManAuthResult.name;
		string imageUrl = PGManAuthResult.imageUrl;
		string Point = PGManAuthResult.point;

		Debug.Log("BRIVEVEX AuthResult name :" + name + " Point : "+ Point);
        // Only a successful result writes the flag, so a failed login leaves its earlier value in
        // place.
        if (result) {
            GameObject.Find("GameManager").GetComponent<MainGameManager>().setData("_briveVexLogin", 1);
        }
	}

	
	public void IABResult(PGManUnity_Android.JSONPGManPurchase PGManPurchase)
	{
		string orderId = PGManPurchase.orderid;
		string paymentToken = PGManPurchase.paymenttoken;
		int changePoint = PGManPurchase.point;
        
		Debug.Log("IABPurchaseFinishedResult OrderID : " + orderId);

        // Index 1, 2 and 3 set _freeSkin, _seaSkin and _paperSkin to 1. Any other index only logs
        // the order ID.
        if (GlobalData.Instance._buySkinIndex == 1)
        {
            GlobalData.Instance._dataManger.setData("_freeSkin", 1);
            GameObject.Find("SkinShop").GetComponent<SkinShopManager>().ButtonStateChange();
            GameObject.Find("SkinShop").GetComponent<SkinShopManager>().Button_SkinApply();
        } 
        else if (GlobalData.Instance._buySkinIndex == 2)
        {
            GlobalData.Instance._dataManger.setData("_seaSkin", 1);
            GameObject.Find("SkinShop").GetComponent<SkinShopManager>().ButtonStateChange();
            GameObject.Find("SkinShop").GetComponent<SkinShopManager>().Button_SkinApply();
        }
        else if (GlobalData.Instance._buySkinIndex == 3)
        {
            GlobalData.Instance._dataManger.setData("_paperSkin", 1);
            GameObject.Find("SkinShop").GetComponent<SkinShopManager>().ButtonStateChange();
            GameObject.Find("SkinShop").GetComponent<SkinShopManager>().Button_SkinApply();
        }
    }

	public void onClick_Login()
	{
		mPGMan.PGMAN_Auth ();
		
		Debug.Log("BRIVEVEX onClick_Login");
	}
	
	public void onClick_InAppBilling(string _itemName, int _itemPrice)
	{
        int _languagesIndex = 2;

        // The language index sent with the purchase always comes from MainGameManager._languages.
        _languagesIndex = MainGameManager._languages;


        mPGMan.PGMAN_IAB (_itemName, _itemPrice, _languagesIndex);

		Debug.Log("BRIVEVEX InAppBilling");
    }

	public void onClick_Logout()
	{
		mPGMan.PGMAN_Release ();
		Debug.Log("BRIVEVEX onClick_Logout");
        GameObject.Find("GameManager").GetComponent<MainGameManager>().setData("_briveVexLogin", 0);
    }	
}
