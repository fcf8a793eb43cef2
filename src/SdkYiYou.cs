/*
 * Runs login and a two-step payment flow for an SDK subclass. A native message is parsed into a
 * user id and token and passed to LoginComplete. RequestPay starts DoRequestPaySign, which sends
 * the PayParam fields to the configured Pay URL and reads an OrderResult. On "200" it starts
 * DoRequestPay, which builds a SignPayParam from that order and the stored login, asks the PaySign
 * URL for a signature, and hands everything to OpenPay. Two flags queue concurrent requests of
 * each step one after another.
 */
#pragma warning disable 618
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/**
 * 易游SDK  androd
 */
public class SdkYiYou : SDK
{

    /// <summary>
    /// Set by OnMessage from the last login reply; it must be set before a payment reaches
    /// GenerateSignPayParam, which reads its user_id.
    /// </summary>
    protected LoginInfoYiYou accountInfo;
    /// <summary>
    /// True while DoRequestPaySign has an order request in flight; other DoRequestPaySign
    /// coroutines wait frame by frame until it clears.
    /// </summary>
    private bool isSignRequesting = false;
    /// <summary>
    /// Same queueing as isSignRequesting, but for the sign request in DoRequestPay.
    /// </summary>
    private bool isRequesting = false;


    protected override string GetSDKClass()
    {
        return "com.zalmerio.kj.xproject.platform.sdk_yiyou.SdkYiYou";
    }

    /// <summary>
    /// Every message, whatever its code, is handled as a login reply: its user_id and token become
    /// the userName and loginKey given to LoginComplete.
    /// </summary>
    protected override void OnMessage(int code, string data)
    {
        SDKManager.SDKLoginInfo loginInfo = new SDKManager.SDKLoginInfo();
        //用户ID，在分配了客户帐号体系时才会有。未分配则为NULL
        accountInfo = ParseData<LoginInfoYiYou>(data);
        loginInfo.userName = accountInfo.user_id;
        //Token验证 用户登陆后返回的TOKEN
        loginInfo.loginKey = accountInfo.token;
        LoginComplete(loginInfo);		//SDK相关的需要将接口转到本地类

    }

    public override void RequestPay(PayParam payParam)
    {

        // A null PayParam is dropped with no callback or tip.
        if (payParam == null)
        {
            return;
        }
        StartCoroutine(DoRequestPaySign(payParam));
    }



    IEnumerator DoRequestPaySign(PayParam payParam)
    {
        
        // Coroutines run on the main thread, so the flag is set before any other coroutine can
        // pass this loop.
        while (isSignRequesting)
        {
            yield return 0;
        }
        isSignRequesting = true;

        string url = ManagerTemplate<ConfigManager>.instance.GetValue("Pay", "Url");
        // For fields m=6 and s=1, in the order GetFields returns them, the URL becomes the Pay URL
        // plus "?m=6&s=1&".
        url = url + "?" + UrlParam(payParam);
        WWW www = new WWW(url);
        yield return www;
        // Cleared before the error check so a failed request does not leave later payments
        // waiting.
        isSignRequesting = false;
        if (www.error != null)
        {
            DaltaVo.LogError("DoRequestPaySign:" + www.error);
            yield break;
        }



        OrderResult resp =
            JsonFx.Json.JsonReader.Deserialize<OrderResult>(www.text);
        DaltaVo.LogError("result:" + resp.result + ",cmd:" + resp.cmd + ",data:" + resp.data + ",message:" + resp.message);
        // SdkPayComplete gets the raw result code before it is checked, so it sees failures as
        // well as "200".
        SDK.SdkPayComplete(resp.result);
        // Only "200" goes on to the sign step; any other result just shows the server message as a
        // tip.
        switch (resp.result)
        {
            case "200":
                StartCoroutine(DoRequestPay(payParam, resp));
                break;
            default:
                TipsManager.ShowTip(resp.message);
                break;
        }
    }

    IEnumerator DoRequestPay(PayParam payParam, OrderResult orderResult)
    {
        Debug.LogError("DoRequestPay has coming");
        while (isRequesting)
        {
            yield return 0;
        }
        isRequesting = true;
        SignPayParam paySignParam = GenerateSignPayParam(payParam, orderResult);
        string url = ManagerTemplate<ConfigManager>.instance.GetValue("PaySign", "Url");
        Debug.LogError("........url1.......=" + url);
        url = url + "?" + UrlSignParam(paySignParam);
        Debug.LogError("........url2.......=" + url);
        WWW www = new WWW(url);
        yield return www;
        isRequesting = false;
        if (www.error != null)
        {
            DaltaVo.LogError("DoRequestPay:" + www.error);
            yield break;
        }
        string sign = www.text;
        DaltaVo.LogError("........sign.......=" + sign);
        // The sign service answers with the signature as plain text; a body of exactly "0" means
        // the check failed.
        if (sign != "0")
        {
            OpenPay(payParam, orderResult, sign, paySignParam);
        }
        else
        {
            TipsManager.ShowTip("充值校验失败");
        }




    }

    /**
	 * 打开充值界面
	 */
    public void OpenPay(PayParam payParam, OrderResult resp, string signResult, SignPayParam signpay)
    {
        // ChargeTime reuses the time already sent with the sign request, and OrderID is the order
        // id from resp.data; the dictionary passes through OnBeforePay before it is sent.
        Dictionary<string, System.Object> param = NewParam();
        param.Add("RechargeType", payParam.gt);
        param.Add("RechargeName", payParam.gtn);
        param.Add("Amount", payParam.m);
        param.Add("OrderID", resp.data);
        param.Add("ServerID", payParam.s);
        param.Add("Platform", payParam.p);
        param.Add("PlayerID", payParam.r);
        param.Add("PlayerName", payParam.rn);
        param.Add("AccountName", payParam.un);
        param.Add("Game", payParam.g);
        param.Add("AmountType", payParam.at);
        param.Add("ChargeTime", signpay.time);
        param.Add("Sign", signResult);
        SendToSDK("OpenPay", OnBeforePay(param));
    }

    /// <summary>
    /// Writes "name=value&amp;" for each public PayParam field via reflection, URL-escaping each
    /// value; ToString is called on every value, so each field must be non-null, and the result
    /// always ends with "&amp;".
    /// </summary>
    private string UrlParam(PayParam payParam)
    {
        Type type = typeof(PayParam);
        FieldInfo[] infos = type.GetFields();
        int i;
        string param = string.Empty;

        for (i = 0; i < infos.Length; i++)
        {
            param += infos[i].Name + "=" + WWW.EscapeURL(infos[i].GetValue(payParam).ToString()) + "&";
        }
        return param;
    }

    /// <summary>
    /// Same as UrlParam for SignPayParam; numeric fields go through ToString, so fee 600 becomes
    /// "fee=600&amp;".
    /// </summary>
    private string UrlSignParam(SignPayParam payParam)
    {
        Type type = typeof(SignPayParam);
        FieldInfo[] infos = type.GetFields();
        int i;
        string param = string.Empty;

        for (i = 0; i < infos.Length; i++)
        {
            param += infos[i].Name + "=" + WWW.EscapeURL(infos[i].GetValue(payParam).ToString()) + "&";
        }
        return param;
    }

    /**
	 * 生成签名充值字段
	 * */
    private SignPayParam GenerateSignPayParam(PayParam pay, OrderResult resp)
    {
        SignPayParam param = new SignPayParam();
        param.game = "bz";
        param.plat = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
        param.user_id = accountInfo.user_id;
        // cp_trade_no is the order id from the order step, which ties the signature to that order.
        param.cp_trade_no = resp.data;
        // int.Parse needs this config value to be a plain integer string, or it throws.
        param.game_id = int.Parse(ManagerTemplate<ConfigManager>.instance.GetValue("YiYouGameId", "Url"));
        Debug.LogError("game_id : " + param.game_id);
        param.fee = pay.m;
        param.time = ManagerTemplate<TimeManager>.instance.CurServerTime();
        return param;
    }





    #region 返回结构体


    /// <summary>
    /// Shape of the login JSON parsed in OnMessage; only user_id and token are read.
    /// </summary>
    public class LoginInfoYiYou
    {
        public string user_id;
        public string token;
    }

    #endregion
}

/// <summary>
/// UrlSignParam sends every public field as a query parameter, so a field added here is added to
/// the sign request.
/// </summary>
public class SignPayParam
{
    public string game;//游戏标示   
    public string plat;// 用户平台  暂时设置为 zalmerio
    public string user_id; //SDK登陆返回的 USER_ID
    public int game_id;//游戏唯一标识 用于和易游统计平台交互
    public long time;//生成时间戳
    public int fee;// 价格
    public string cp_trade_no;//游戏订单号


}
