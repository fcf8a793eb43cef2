/*
 * Creates the platform SDK component named in config and exposes login, payment, role-data and
 * device calls that forward to it. OnInit must run first: it sets engine and adds the configured
 * component to the engine's GameObject. Only if that succeeds does it add and initialize the extra
 * components and start an APK update. OnDispose destroys the components it created.
 */
using NetProtocol;
using PrireLin;
using PrireLin.Managers;
using UnityEngine;

public class SDKManager : ManagerTemplate<SDKManager> {

    //////////////////////////////////////////////////////////////////////////
    public class SDKLoginInfo
    {
        public string userName = string.Empty;
        public string passWord = string.Empty;
        public string loginKey = string.Empty;
        public string agentID = string.Empty;
    }

    public class RoleData
    {
        public string roleID;
        public string roleName;
        public string roleLevel;
        public string zoneID;
        public string zoneName;
    }
    //////////////////////////////////////////////////////////////////////////

    public static string LOGIN_COMPLETE = "sdk_login_complete";
    public static string PAY_SDK_COMPLETE = "sdk_pay_complete";

    private SDK _sdk;
    private SDKWifi _sdkWifi;
    public SDKWifi SDKWifi { get { return _sdkWifi; } }

    public string passwordLj;
    /// <summary>
    /// Returns passwordLj unchanged.
    /// </summary>
    public string LjPlat{get{ return passwordLj;}}

    private long orderID;

    private GameObject engine;
    /// <summary>
    /// Adds and initializes the SDKUpdateAPK component only on the first call, then reuses it;
    /// engine must already be set by OnInit.
    /// </summary>
    public void UpdateAPK(string url, string md5)
    {
        if (_sdkUpdateAPK == null)
        {
            _sdkUpdateAPK = engine.AddComponent<SDKUpdateAPK>();
            _sdkUpdateAPK.Init();
        }
        _sdkUpdateAPK.UpdateAPK(url, md5); 
    }

    public bool isSdkInitComplete;

    private SDKJPush _sdkJPush;

    private SDKAppState _sdkAppState;
    public SDKAppState SDKAppState { get { return _sdkAppState; } }

    private SDKUpdateAPK _sdkUpdateAPK;

    public long OrderID
    {
        get { return orderID; }
        set { orderID = value; }
    }

    protected override void OnInit()
    {
        string className = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Class");
        DaltaVo.LogError("here:"+ className);


        engine = ZALMERIOBaseEngine.instance.gameObject;

        // The component is added by type name from the "SDK"/"Class" config entry; a null result
        // skips the extra SDKs entirely.
        _sdk = (SDK) engine.AddComponent(className);

        if (_sdk == null)
        {
            DaltaVo.LogError("Create " + className + " fail");
            return;
        }

        _sdk.Init();

        InitAdditionalSDK();
    }

    void OnOrderIDResp(params System.Object[] args)
    {
        PlayerOrderIdResp resp = args[1] as PlayerOrderIdResp;
        OrderID = resp.order_id;
    }

    void InitAdditionalSDK()
    {
        _sdkJPush = engine.AddComponent<SDKJPush>();
        _sdkAppState = engine.AddComponent<SDKAppState>();
        
        _sdkWifi = engine.AddComponent<SDKWifi>();
        // SDKWifi is initialized before SDKJPush, and SDKAppState gets no Init call here.
        _sdkWifi.Init();
         
        _sdkJPush.Init();

        // Starts the update right after the extra components are set up, using a fixed location
        // and checksum.
        UpdateAPK("http://cdn.gamestudio.example/apk/game_update.apk", "E57AE20203DB2B27D22BE11BEC13F4B6");
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        Object.Destroy(_sdk);
        Object.Destroy(_sdkJPush);
        Object.Destroy(_sdkAppState);
        Object.Destroy(_sdkWifi);
    }

    public void GetLoginInfo()
    {
            _sdk.OpenLoginWindow();

    }

    public bool IsKuaifaSDK()
    {
        // True only when the configured component is an SdkKuaifa.
        SdkKuaifa k = _sdk as SdkKuaifa;
        if (null != k)
        {
            return true;
        }
        return false;
    }
    public void OpenUserCenter_Kuaifa()
    {
        SdkKuaifa k = _sdk as SdkKuaifa;
        if (null != k)
        {
            k.OpenUserCenter_Kuaifa();
        }
    }

    public void  SubmitRoleData(RoleData roleData)
    {
        _sdk.SubmitRoleData(roleData);
    }

    public void Pay(ResponseRechargeOrderResp resp)
    {
        // Payment opens only when the order status is 1; any other status does nothing.
        if (resp.recharge_order.status == 1)
        {
            _sdk.RequestPay(_sdk.FillPayParam(resp));
        }
    }
    public string GetAgentID()
    {
        return _sdk.GetAgentID();
    }
    public void Exit()
    {
        _sdk.Exit();
    }

    public void StopWaiting()
    {
        _sdk.StopActivityIndicator();
    }

    public string GetDeviceID()
    {
        // On Android the app-state id is preferred, falling back to the Unity device identifier
        // when it is null or empty; other platforms always use the Unity identifier.
        if (Application.platform == RuntimePlatform.Android)
        {
            string devid = SDKAppState.GetDeviceID();
            return string.IsNullOrEmpty(devid) ? SystemInfo.deviceUniqueIdentifier : devid;
        }else
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
        
    }

    public string GetPackageName()
    {
        return SDKAppState.GetAppName();
    }
}
