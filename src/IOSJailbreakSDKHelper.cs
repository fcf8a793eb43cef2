/*
 * Fronts the login and payment SDKs of the non-App-Store iOS channels, chosen by the engine's
 * IOSType. InitOneSDK sets the app id and key, then initialises with a per-channel config bundle
 * name. SetUserInfo parses a login result string into an SDKManager.LOGIN_COMPLETE event, and
 * OnMessage turns a login failure or logout into a StateMachine reset. StartBuyProduct forwards
 * the '&'-joined order string built by SdkOne. mIsShowLog is read and reset by SdkOne to decide
 * whether its next login window actually calls Login.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Observer;



public class IOSJailbreakSDKHelper : MonoBehaviour {

	static IOSJailbreakSDKHelper _instance;


	public string nVersion = string.Empty;
	public string nAppID = string.Empty;
	public string nAppKey = string.Empty;

    /// <summary>
    /// ////退出登录时为false
    /// </summary>
    public bool mIsShowLog = true;

	static string MSG_LOGIN_SUCCESS = "loginSuccess";
	static string MSG_LOGIN_FAIL = "loginFail";
	
	private string _userInfo = string.Empty;
	
	public static IOSJailbreakSDKHelper instance
	{
		get { return _instance; }
	}

	void Awake () {
		// Orientation is forced before the singleton check, so even a duplicate instance that then
		// destroys itself sets it.
		Screen.orientation =  ScreenOrientation.LandscapeLeft;
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else {		
			Destroy (this);
		}
		
	}

	public void InitOneSDK(){

		IOSType tmpType = (PrireLin.ZALMERIOBaseEngine.instance as Engine).getIosType();

		// For nAppID "100" and channel ip the name is "config_100_ip.bundle"; the channel part is
		// the IOSType enum name.
		string configName = "config_" + nAppID + "_" + tmpType.ToString() + ".bundle";
		if(configName != string.Empty)
	    {
			Debug.Log("sdk init" + configName + "appid" + nAppID);
			// The xy channel passes a fixed literal id and key, while every other channel uses the
			// inspector-set nAppID and nAppKey. Either way, the id and key are set before _Init.
			if(tmpType == IOSType.xy)
			{
				_SetAppIdKey("YOUR_XY_APP_ID", "YOUR_XY_APP_KEY");
			}
			else
			{
				_SetAppIdKey(nAppID , nAppKey);
			}


			_Init(this.name  , configName);

			// The ip channel additionally needs the Dorvevia init after the general init.
			if(tmpType == IOSType.ip)
			{

				DorveviaInit("YOUR_CU_KEY",
				            "YOUR_GAME_KEY",
				            "YOUR_CHANNEL_ID",
				             nVersion,
				             this.name);
			}
		}
	}

	void initXunfeiSDK()
	{
	}

	void Start () {

	}

	public void Login(){
		_Login();
	}
	
	public string GetUserInfo(){
		return _userInfo;
	}

	string getKeyToString(string[] buf , string key)
	{
		// Splitting on '&' and '=' gives alternating keys and values, so the token after a match
		// is returned, and the bound keeps a trailing key from reading past the end. For
		// "id=42&token=abc", "token" sits at index 2 and "abc" comes back. A missing key gives an
		// empty string.
		for(int i = 0; i < buf.Length - 1; i++)
		{
			if(buf[i] == key)
			{
				return buf[i+1];
			}
		}



		return string.Empty;
	}

	public void SetUserInfo( string userInfo )
	{
		Debug.Log("---------------------- set userInfo ---------------------------------------");
		_userInfo = userInfo;
		string[] buf = userInfo.Split(new char[]{ '&' , '=' });

		SDKManager.SDKLoginInfo info = new SDKManager.SDKLoginInfo();
		info.userName = getKeyToString(buf , "id");
		info.loginKey = getKeyToString(buf , "token");
		info.agentID = (PrireLin.ZALMERIOBaseEngine.instance as Engine).getIosTypeStr();

		// Only whether a token exists is logged, not its value.
		Debug.Log("token" + (string.IsNullOrEmpty(info.loginKey) ? string.Empty : "***"));
		Debug.Log("id" + info.userName);
		PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, SDKManager.LOGIN_COMPLETE, info);

	}
	
	public void OnMessage( string info)
	{
		Debug.Log ("my info " + info);
		if(info == "loginFail" || info == "loginOut"){


			// A logout also clears mIsShowLog, so SdkOne's next OpenLoginWindow skips calling
			// Login or Setting, except on i4.
			if(info == "loginOut")
			{
				mIsShowLog = false;
			}

			if(StateMachine.Instance.IsCurrentState<SdkState>() || StateMachine.Instance.IsCurrentState<AccountState>() || StateMachine.Instance.IsCurrentState<GameState>())
			{
				StateMachine.Instance.Init<SdkState>();
				
			}
			else
			{
				StateMachine.Instance.Init<PreGameState>();
				StateMachine.Instance.DelayEvent(1, "Relogin");
				
			}
		}

	}

	public void Setting(){
		Debug.Log("---------------------- seting ------------------------------------------");
		_Setting();
	}

	/// <summary>
	/// The same string goes to the generic native buy and, when it has at least 3 '&amp;'-separated
	/// parts, also to Dorvevia pay as price, name, info. This matches the xy/ip layout built in
	/// SdkOne.
	/// </summary>
	public void StartBuyProduct( string buyInfo ){

		// In the macOS Editor nothing is sent. For an xy order "6&60X&ORDER", the native call gets
		// the whole string and DorveviaPay gets "6", "60X" and "ORDER". A part containing '&'
		// would shift these fields.
		if(Application.platform != RuntimePlatform.OSXEditor){
			_StartBuyProduct(buyInfo );

			string[] buf = buyInfo.Split(new char[]{'&'});

			if(buf.Length >= 3)
			{
				DorveviaPay(buf[0] , buf[1] , buf[2]);

			}
		}
	}
	
	public void BuyProductSuccess(string productInfo)
	{
		Debug.Log("--------------buy success ---------" + productInfo);
	}
	public void BuyProudctFailed(string productInfo)
	{
        Debug.Log("------------ buy failed ----------" + productInfo);
	}

	void DorveviaInit(string cuKey, string gameKey, string channelID, string gameVersion, string callbackName){
		IosManager.instance.DorveviaInitEx(cuKey, gameKey, channelID, gameVersion, callbackName );
		
	}
	
	void DorveviaPay(string price, string productName, string buyInfo) {
		IosManager.instance.DorveviaPayEx(price, productName, buyInfo);
	}

	void DorveviaStartLogin(){
		IosManager.instance.DorveviaStartLoginEx();
	}
	void _Init(string callBackObjectName, string configFileName){
		IosManager.instance._InitEx(callBackObjectName , configFileName);
	}
	
	void _Login(){

		IosManager.instance._LoginEx();
	}
	string _GetUserInfo(){
		return IosManager.instance._GetUserInfoEx();
	}
	
	void _Setting(){
		IosManager.instance._SettingEx();
	}
	void _StartBuyProduct( string buyInfo){
		IosManager.instance._StartBuyProductEx( buyInfo   );
	}
	
	void _SetAppIdKey( string appId , string appKey){
		IosManager.instance._SetAppIdKeyEx( appId ,  appKey    );
	}
}
