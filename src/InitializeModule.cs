/*
 * Drives the start-up path from SDK login to the account login module. _Start calls
 * ConnectAccountServer, whose body is empty. _OnConnectAccountServer unsubscribes itself,
 * initialises the server info and SDK managers, subscribes to SDK login completion and then asks
 * the SDK for login info. _OnSdkLoginComplete unsubscribes, marks the game as begun and copies the
 * SDK login info into a CenterAccountLoginReq. It then moves on to AccountLoginModule only when
 * the module's _data is true. _OnVersionPrepareComplete loads the "ot" text resource into
 * OTManager before making the same move.
 */
using PrireLin.Extensions;
using PrireLin.Managers;
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;

public class InitializeModule : BaseModule
{
    #region New
    public InitializeModule() : base(String.Empty)
    {
    }
    protected override void _Start()
    {
        this.ConnectAccountServer();
    }


    #region SDK
    private NetProtocol.CenterAccountLoginReq SDKAccountLoginData;
    #endregion
    public void ConnectAccountServer()
    {
        
    }
    private void _OnConnectAccountServer(params object[] args)
    {
        DaltaVo.LogError("-------------_OnConnectAccountServer-------------", string.Empty);
        // Removing the listener first makes this handler run once per subscription even if the
        // socket connects again.
        EventManager.instance.RemoveEventListener(SocketManager.instance, "SOCKET_CONNECT", this._OnConnectAccountServer);

        //连接SDK
        ServerInfoManager.instance.Init();
        ManagerTemplate<SDKManager>.instance.Init();
        // The listener is added before GetLoginInfo so a completion raised during that call is
        // still caught.
        EventManager.instance.AddEventListener(EventManager.instance, SDKManager.LOGIN_COMPLETE, this._OnSdkLoginComplete, false, false);
        ManagerTemplate<SDKManager>.instance.GetLoginInfo();
        
    }
    private void _OnSdkLoginComplete(params object[] args)
    {
        DaltaVo.LogError("-------------_OnSdkLoginComplete-------------", string.Empty);
        EventManager.instance.RemoveEventListener(EventManager.instance, SDKManager.LOGIN_COMPLETE, this._OnSdkLoginComplete);
        GameConfig.nIsGameBegin = true;

        // When args[0] is not an SDKLoginInfo, the request field keeps its earlier value, which is
        // null if it was never set.
        SDKManager.SDKLoginInfo _sdkLoginInfo = args[0] as SDKManager.SDKLoginInfo;
        if (_sdkLoginInfo != null)
        {
            SDKAccountLoginData = new NetProtocol.CenterAccountLoginReq();
            SDKAccountLoginData.account_name = _sdkLoginInfo.userName;
            SDKAccountLoginData.password = _sdkLoginInfo.userName;
            SDKAccountLoginData.login_key = _sdkLoginInfo.loginKey;
            SDKAccountLoginData.platform = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
            SDKAccountLoginData.agent_id = _sdkLoginInfo.agentID;
            SettingManager.instance.accountData.LocalAccount = _sdkLoginInfo.userName;
        }

        // _data is unboxed to bool, so it must hold a boolean. When it is false, the module stays
        // here after SDK login.
        if ((Boolean)this._data)
        {
            GotoAccountLoginModule();
        }
    }
    #region ChangeLog
    private void _OnVersionPrepareComplete(params object[] args)
    {
        PrireLin.Managers.OTManager.instance.AddOT((Resources.Load("ot") as TextAsset).text);

        this.GotoAccountLoginModule();
    }
    #endregion
    /// <summary>
    /// 跳转到账号登陆模块
    /// </summary>
    private void GotoAccountLoginModule()
    {
        // Passes the request built from the SDK login info; it may be null if no SDK info arrived.
        ModuleManager.instance.GotoModule(typeof(AccountLoginModule), this.SDKAccountLoginData);
    }

    #endregion
    protected override void _Dispose()
    {
        
    }
}
