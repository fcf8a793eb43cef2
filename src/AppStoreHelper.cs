/*
 * Runs App Store login and purchase for the plain iOS build as a singleton that survives scene
 * loads. InitSdk hands this GameObject's name and the configured pay URL to the native layer once,
 * then authenticates through Unity's Social API. A successful login is published as
 * SDKManager.LOGIN_COMPLETE, and a failed one is routed to OnMessage, which steers the
 * StateMachine back to login. A purchase timestamp blocks repeat buys and drives the recharge
 * panel's wait indicator until a buy result clears it. Native calls go through IosManager.instance
 * and are skipped in the macOS Editor.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Observer;



public class AppStoreHelper : MonoBehaviour {

	static AppStoreHelper _instance; 
	/// <summary>
	/// Local time in seconds of the last accepted purchase. A buy result resets it to 0, so the
	/// next purchase goes through at once.
	/// </summary>
	long mBuyTime;

	bool isInit = false;

	static string MSG_LOGIN_SUCCESS = "loginSuccess";
	static string MSG_LOGIN_FAIL = "loginFail";
	
	private string _userInfo = string.Empty;
	
	public static AppStoreHelper instance
	{
		get { return _instance; }
	}
	
	void Awake () {
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else {		
			Destroy (this);
		}
		
	}
	void Start () {
		
	}
	
	void _Init(){
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
            Debug.Log("地址+" + ManagerTemplate<ConfigManager>.instance.GetValue("PayIos", "Url"));
            _InitAppStorePay(this.name, ManagerTemplate<ConfigManager>.instance.GetValue("PayIos", "Url"));
		
		}
	}
	
	public void InitSdk(){
		// _Init runs only on the first call, but QuickLogin below runs on every call, so calling
		// InitSdk again re-authenticates.
		if(!isInit){
			_Init();
		}
		
		isInit = true;

		QuickLogin();
	}


	void SetReChargeWaite(bool isShow, long timeDp = 0)
	{	

		mBuyTime = timeDp;


        RechargeView v = (RechargeView)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Recharge/RechargePanel");

        if (v != null)
        {
            
            v.SetWaiteSpr(isShow);
        }

	}

	public void StartBuyProduct(string serverId , string orderId, string exInfo , string productId){

		long curSecTime = ManagerTemplate<TimeManager>.instance.CurLocalTimeSec();

		// With mBuyTime at 1000, a request at 1008 gives 8, which is not above 10, so a tip is
		// shown and nothing is sent. A request at 1011 proceeds and stamps 1011.
		if(curSecTime - mBuyTime > 10l)
		{//购买正常
			SetReChargeWaite(true, curSecTime);
		}
		else
		{
			TipsManager.ShowTip("购买请求已发送,请勿重复点击");

			return;
		}

		if(Application.platform != RuntimePlatform.OSXEditor){
			_StartBuyProduct(serverId , orderId, exInfo , productId);
		}
	}

    //快速登录
    public void QuickLogin() {
        Debug.Log("--------------- quick login -------------");
        Social.localUser.Authenticate(_HandleAuthenticated);

    }


  
	void _HandleAuthenticated(bool success)
	{
		// Cleared first so that a failed authentication leaves GetUserInfo returning an empty
		// string.
		_userInfo = string.Empty;
		Debug.Log("--------- login static ----------------: " + success);
		if(success)
		{
			Debug.Log("-------------- login success --------");
			Debug.Log(
			"authenticated :" + Social.localUser.authenticated +
			"\n          id :" + Social.localUser.id +
			"\n   user name :" + Social.localUser.userName +
			"\n    underage :" + Social.localUser.underage +
			"\n       state :" + Social.localUser.state                
			);
			_userInfo =_CreateUserInfo( "type" , Social.localUser.id , Social.localUser.userName , "pw" , "123");
			
			SDKManager.SDKLoginInfo info = new SDKManager.SDKLoginInfo();
			// The local user's id goes into userName and the display name into loginKey, and
			// LOGIN_COMPLETE listeners receive them in those fields.
			info.userName = Social.localUser.id;
			info.loginKey = Social.localUser.userName;
			info.agentID = (PrireLin.ZALMERIOBaseEngine.instance as Engine).getIosTypeStr();
			Debug.Log("token" + info.loginKey);
			Debug.Log("id" + info.userName);
			PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, SDKManager.LOGIN_COMPLETE, info);
		}else{
			// SendMessage reaches every component on this GameObject that has an OnMessage method,
			// including this one.
			SendMessage("OnMessage", MSG_LOGIN_FAIL);
		}
		
	}
	
	string _CreateUserInfo( string type , string userId , string userName , string password ,string token)
	{
		string userInfo = string.Empty;
		userInfo = "type=" + type +
			"&id=" + userId +
				"&userName=" + userName + 
				"&password=" + password + 
				"&token=" + token;
		return userInfo;
	}
	
	public string GetUserInfo(){
		Debug.Log("------------------------- app Store Helper userInfo : " + _userInfo);
		return _userInfo;
	}

	public void ResetPayCallBackUrl(string callBackUrl){
		if(Application.platform != RuntimePlatform.OSXEditor)
		{
			_ResetPayCallBackUrl(callBackUrl);
		}
	}
	
	public void OnMessage( string info)
	{
		Debug.Log ("my info " + info);
		if(info == MSG_LOGIN_FAIL){
			// On login failure, a player in the SDK, account or game state is sent back to
			// SdkState. From any other state the machine moves to PreGameState and queues a
			// delayed "Relogin" event. Other messages are only logged.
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

	void BuyProductSuccess(string productInfo)
	{
        Debug.Log("--------------buy success ---------" + productInfo);


        // Passing false also resets mBuyTime to 0 through the default argument, so the 10-second
        // throttle no longer blocks the next purchase.
        SetReChargeWaite(false);
	}
	void BuyProudctFailed(string productInfo)
	{
        Debug.Log("------------ buy failed ----------" + productInfo);

        SetReChargeWaite(false);
    }

    void DebugUnityMessage(string logMessage)
    {
        Debug.Log("----------------Debug : " + logMessage + "-------------------");
    }
	
	public void UpdateApp(string url){
		if(Application.platform != RuntimePlatform.OSXEditor){
			_UpdateApp(url);
		}
	}

	public void _BuyProduct(string productId){
		IosManager.instance._BuyProductEx(productId);
	}
	public void _InitAppStorePay(string callBackObjectName , string payCallbackUrl){
		IosManager.instance._InitAppStorePayEx(callBackObjectName, payCallbackUrl);
	}
	public void _ResetPayCallBackUrl(string callBackUrl){
		IosManager.instance._ResetPayCallBackUrlEx(callBackUrl);
	}
	public void _StartBuyProduct(string serverId , string orderId, string exInfo , string productId){
		IosManager.instance._StartBuyProductEx(serverId, orderId, exInfo, productId );
	}
	public void _UpdateApp(string url){
		IosManager.instance._UpdateAppEx( url );
	}
}
