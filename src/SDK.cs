using System;
using System.Collections.Generic;
using PrireLin.Managers;

/// <summary>
/// Stand-in for the platform SDK, which SDKManager adds by the class name in the settings (SDK/Class): sign-in,
/// role report, payment. The platform answers through OnSDKMessage ("code|data"). Payment here
/// answers unpaid; only a test may set it paid (SetPaid).
/// </summary>
public class SDK : SDKInterface<SDK>
{
    public const string PAY_SUCCESS = "200";
    public const string PAY_UNPAID = "0";

    private static bool paid = false;

    /// <summary>
    /// For tests only: whether the stand-in payment answers paid.
    /// </summary>
    public static void SetPaid(bool isPaid)
    {
        paid = isPaid;
    }

    protected virtual string GetSDKClass()
    {
        return GetType().Name;
    }

    protected override string GetJavaClass()
    {
        return GetSDKClass();
    }

    public virtual void Init()
    {
        SendToSDK("Init", SDKInit(NewParam()));
    }

    protected virtual Dictionary<string, object> SDKInit(Dictionary<string, object> jsonParams)
    {
        jsonParams.Add("Platform", ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform"));
        return jsonParams;
    }

    public virtual void OpenLoginWindow()
    {
        CallAPI("OpenLoginWindow");
        // No platform signs in here: the account is the one typed on the login page.
        LoginComplete(null);
    }

    public virtual void OpenFloatWindow()
    {
        CallAPI("OpenFloatWindow");
    }

    public virtual void SubmitRoleData(SDKManager.RoleData roleData)
    {
        SendToSDK("SubmitRoleData", JsonFx.Json.JsonWriter.Serialize(roleData));
    }

    public virtual PayParam FillPayParam(NetProtocol.ResponseRechargeOrderResp resp)
    {
        PayParam payParam = new PayParam();
        payParam.gt = resp.recharge_order.recharge_type;
        payParam.m = resp.recharge_order.amount;
        payParam.p = ManagerTemplate<ConfigManager>.instance.GetValue("SDK", "Platform");
        return payParam;
    }

    /// <summary>
    /// The order goes to the platform's payment; its answer is reported by SdkPayComplete.
    /// </summary>
    public virtual void RequestPay(PayParam payParam)
    {
        if (payParam == null)
        {
            return;
        }
        OrderResult result = new OrderResult();
        result.result = paid ? PAY_SUCCESS : PAY_UNPAID;
        OpenPay(payParam, result);
        SdkPayComplete(result.result);
    }

    public virtual void OpenPay(PayParam payParam, OrderResult resp)
    {
        CallAPI("OpenPay");
    }

    public virtual string GetAgentID()
    {
        return ManagerTemplate<ConfigManager>.instance.GetValue("Agent", "AgentID");
    }

    public virtual void Exit()
    {
        CallAPI("Exit");
    }

    public virtual void StopActivityIndicator()
    {
        CallAPI("StopActivityIndicator");
    }

    protected virtual void OnMessage(int code, string data)
    {
    }

    protected virtual Dictionary<string, object> OnBeforePay(Dictionary<string, object> jsonParams)
    {
        return jsonParams;
    }

    /// <summary>
    /// Called by the platform with "code|data".
    /// </summary>
    public void OnSDKMessage(string message)
    {
        int index = message.IndexOf('|');
        OnMessage(int.Parse(index < 0 ? message : message.Substring(0, index)), index < 0 ? string.Empty : message.Substring(index + 1));
    }

    /// <summary>
    /// The extra info a platform's payment carries back to the game: the order.
    /// </summary>
    protected string GetExInfo(PayParam payParam, OrderResult resp)
    {
        return resp.data;
    }

    protected Dictionary<string, object> NewParam()
    {
        return new Dictionary<string, object>();
    }

    protected void SendToSDK(string method, object param)
    {
        string json = param as string;
        if (json == null && param != null)
        {
            json = JsonFx.Json.JsonWriter.Serialize(param);
        }
        CallAPI(method, json);
    }

    protected T ParseData<T>(string data)
    {
        return JsonFx.Json.JsonReader.Deserialize<T>(data);
    }

    public static void LoginComplete(SDKManager.SDKLoginInfo loginInfo)
    {
        EventManager.instance.DispatchEvent(EventManager.instance, SDKManager.LOGIN_COMPLETE, loginInfo);
    }

    public static void SdkPayComplete(string code)
    {
        EventManager.instance.DispatchEvent(EventManager.instance, SDKManager.PAY_SDK_COMPLETE, code);
    }
}

/// <summary>
/// A payment order as the platform's payment takes it.
/// </summary>
public class PayParam
{
    public int gt;
    public string gtn;
    public int m;
    public long s;
    public string p;
    public long r;
    public string rn;
    public string un;
    public string g;
    public int at;
}

/// <summary>
/// The payment server's answer to an order: result "200" is success.
/// </summary>
public class OrderResult
{
    public string result;
    public string cmd;
    public string data;
    public string message;
}
