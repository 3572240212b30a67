// Stand-in for the PGMan sign-in and in-app billing plug-in: signs in a local account; purchases stay unpaid unless a test pays the next one.
using UnityEngine;

public class PGManUnity_Android : MonoBehaviour
{
	public delegate void LoginResult(JSONAuthResult result);
	public delegate void IABResult(JSONPGManPurchase purchase);

	public class JSONAuthResult { public bool result; public string account, name, imageUrl, point; }
	public class JSONPGManPurchase { public string orderid, paymenttoken; public int point; }

	public string PGMAN_AppID;
	public LoginResult LoginResult_Call;
	public IABResult IABResult_Call;

	public bool SignedIn { get; private set; }
	static bool _payNext;
	int _orders;

	public void PGMAN_Auth()
	{
		Host.Post(() => {
			SignedIn = true;
			Debug.Log("[PGMan] signed in local account for app " + PGMAN_AppID);
			if (LoginResult_Call != null)
				LoginResult_Call(new JSONAuthResult { result = true, account = "local", name = "Local Player", imageUrl = "", point = "0" });
		});
	}

	public void PGMAN_Release()
	{
		SignedIn = false;
		Debug.Log("[PGMan] signed out");
	}

	/// <summary>Test-only: the next PGMAN_IAB call is paid. Never called by the game or the start.</summary>
	public static void PayNextPurchase()
	{
		_payNext = true;
	}

	public void PGMAN_IAB(string item, int price, int language)
	{
		if (!_payNext) {
			Debug.Log("[PGMan] purchase of " + item + " (" + price + ") not paid");
			return;
		}
		_payNext = false;
		int order = ++_orders;
		Debug.Log("[PGMan] purchase of " + item + " (" + price + ") paid, order " + order);
		Host.Post(() => {
			if (IABResult_Call != null)
				IABResult_Call(new JSONPGManPurchase { orderid = "order-" + order, paymenttoken = "token-" + order, point = price });
		});
	}
}
