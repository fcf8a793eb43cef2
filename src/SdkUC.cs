/*
 * Drives the native SDK through the UCGameSdk wrapper for initialization, login, payment and role
 * data. SDKInit clears SDKManager's init-complete flag, requests a UCCallbackMessage component
 * from Pool for the engine instance, and starts NextStep. It returns the base parameters at once,
 * while native initialization follows later in the coroutine.
 */
using UnityEngine;
using System.Collections;
using CP.SlideMenu;
using System.Collections.Generic;

public class SdkUC : SDK {
   

    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_uc.SdkUC";
    }

    protected override Dictionary<string, object> SDKInit(System.Collections.Generic.Dictionary<string, object> jsonParams)
    {
        SDKManager.instance.isSdkInitComplete = false;

        Pool.GetComponent<UCCallbackMessage>(PrireLin.ZALMERIOBaseEngine.instance);

        StartCoroutine(NextStep());
        
        return base.SDKInit(jsonParams);
    }

    IEnumerator NextStep()
    {
        // Waits one frame plus 0.01 seconds before configuring the SDK, so native initialization
        // runs only after SDKInit has returned.
        yield return 0;
        yield return new WaitForSeconds(0.01f);

        UCGameSdk.setLogLevel(UCConfig.logLevel);
        UCGameSdk.setOrientation(UCConfig.orientation);
        UCGameSdk.setLoginUISwitch(UCConfig.loginUISwitch);
        bool debugMode = false;
        string debugStr = ConfigManager.instance.GetValue("SDK", "Debug");
        // Debug mode is on only for the exact text "true"; a missing value, "True" or anything
        // else leaves it off.
        if (debugStr != null && debugStr == "true")
        {
            debugMode = true;
        }
        DaltaVo.Log("debug mode:" + debugMode);
        UCGameSdk.initSDK(debugMode, UCConfig.logLevel, UCConfig.cpid, UCConfig.gameid, UCConfig.serverid, UCConfig.servername, UCConfig.enablePayHistory, UCConfig.enableLogout);

    }

    public override void OpenLoginWindow()
    {
        UCGameSdk.login(false, "");
    }

    public override void OpenPay(PayParam payParam, OrderResult resp)
    {
        string exInfo = GetExInfo(payParam, resp);
        // The amount is m divided by 100 as a float: an m of 600 sends 6.0.
        UCGameSdk.pay(true, ((float)payParam.m / 100), UCConfig.serverid, payParam.r.ToString(), payParam.rn, PlayerManager.me.lv.ToString(), exInfo, "");
    }

    public override void SubmitRoleData(SDKManager.RoleData roleData)
    {
        string dataStr = JsonFx.Json.JsonWriter.Serialize(roleData);
        DaltaVo.Log("SubmitRoleData:" + dataStr);
        UCGameSdk.submitExtendData("loginGameRole", dataStr);
    }

    public override void Exit()
    {
        CallAPI("Exit");
    }
}
