/*
 * Wires a sample UI to the PGManUnity_Android component on the same GameObject. Start sets the app
 * ID, subscribes the login and purchase handlers and finds the "output" Text, so it must run
 * before any button or callback. Buttons start login, purchase or release, and the result events
 * overwrite the same status text.
 */
using UnityEngine;
using UnityEngine.UI;

public class sampleUnity : MonoBehaviour {

    private PGManUnity_Android mPGMan;

    private Text output;

    void Start () {

        // GetComponent returns null when the component is absent, so the next line would then
        // throw.
        mPGMan = GetComponent<PGManUnity_Android> ();

        mPGMan.PGMAN_AppID = "YOUR_PGMAN_APP_ID";

        //////////////////////////////////////////////////////////// Event Handler
        mPGMan.LoginResult_Call += new PGManUnity_Android.LoginResult(LoginResult);

        mPGMan.IABResult_Call += new PGManUnity_Android.IABResult(IABResult);

        GameObject Tex_output = GameObject.Find ("output");
        // Find matches by name, so this line throws if no object is named "output".
        output = Tex_output.GetComponent<Text>();
    }

    void Update () {
        // Unity maps the Android back button to Escape, so pressing back exits the app.
        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }
    }

    //////////////////////////////////////////////////////////// Authentication
    public void LoginResult(PGManUnity_Android.JSONAuthResult PGManAuthResult) {

        bool result = PGManAuthResult.result;
        string account = PGManAuthResult.account;
        string nickname = PGManAuthResult.name;
        string imageUrl = PGManAuthResult.imageUrl;
        string point = PGManAuthResult.point;

        // This replaces the "Login" status that onClick_Login wrote.
        output.text = "AuthResult name :"+nickname + " Point : "+point;
    }

    // in App Billing result received event
    public void IABResult(PGManUnity_Android.JSONPGManPurchase PGManPurchase) {

        string orderID = PGManPurchase.orderid;
        string paymentToken = PGManPurchase.paymenttoken;
        int point = PGManPurchase.point;

        output.text = "IABPurchaseFinishedResult OrderID : "+orderID+ " Payment token : "+paymentToken;
    }

    public void onClick_Login () {
        mPGMan.PGMAN_Auth ();
        output.text = "Login";
    }

    public void onClick_InAppBilling () {
        mPGMan.PGMAN_IAB ("sample Item A", 1, 1);
        output.text = "IAB";
    }

    public void onClick_Logout () {
        mPGMan.PGMAN_Release ();

        output.text = "Logout";
    }
}
