/*
 * Resolves a host name to one IP address string and reports the result through a callback with
 * code Suc or Fail. GetIPByDns answers literal IP addresses at once and otherwise starts an
 * asynchronous DNS lookup, and Callback picks the first address found. Every result, including
 * errors, is sent as a DnsComplete event through EventManager. The listener registered in the
 * static constructor unpacks that event and calls the caller's delegate.
 */
using System;
using System.Net;
using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// 网络配置
/// </summary>
public class NetUtil
{
    public const int Suc = 0;
    public const int Fail = 1;

    const string EVENT = "DnsComplete"; //dns解析完成事件

    /// 是否正在解析dns
    static bool isResolving;

    static NetUtil()
    {
        EventManager.AddListener(EventManager.instance, EVENT, OnDnsComplete);
    }

    public static void GetIPByDns(string url, Action<int, string> OnComplete)
    {
        try
        {
            //判断是否请求网址
            IPAddress ip;
            if (IPAddress.TryParse(url, out ip))
            {
                // A literal IP is returned as given with Suc, still routed through the event like
                // every other result.
                EventManager.Dispatch(EventManager.instance, EVENT, OnComplete, Suc, url);
                return;
            }
            //异步请求host
            DNSParam pam = new DNSParam();
            pam.onComplete = OnComplete;
            pam.url = url;
            Dns.BeginGetHostEntry(url, Callback, pam);
            isResolving = true;
        }
        catch (Exception e)
        {
            DaltaVo.LogError("GetIPByDns:" + e.Message);
            EventManager.Dispatch(EventManager.instance, EVENT, OnComplete, Fail, url);
        }
    }

    private static void OnDnsComplete(params object[] args)
    {
        // The arguments arrive as delegate, code, address, matching every Dispatch call in this
        // class.
        Action<int, string> Func = args[0] as Action<int, string>;
        if (Func != null)
        {
            Func((int)args[1], (string)args[2]);
        }
    }

    private static void Callback(IAsyncResult result)
    {
        DNSParam param = result.AsyncState as DNSParam;
        DaltaVo.Log("NetUtil Callback1");
        int code = Fail;
        // Starts as the input host with Fail, so an empty address list or an exception reports the
        // original string.
        string ip = param.url;
        try
        {
            IPHostEntry host = Dns.EndGetHostEntry(result);
            DaltaVo.Log("NetUtil Callback2");

            IPAddress[] ipAdds = host.AddressList;
            if (ipAdds.Length > 0)
            {
                ip = ipAdds[0].ToString();
                code = Suc;
            }
            EventManager.Dispatch(EventManager.instance, EVENT, param.onComplete, code, ip);
        }
        catch (Exception e)
        {
            DaltaVo.LogError("NetUtil Callback Exception:" + e.Message + "," + e.StackTrace);
            EventManager.Dispatch(EventManager.instance, EVENT, param.onComplete, code, ip);
        }
    }

    class DNSParam
    {
        public Action<int, string> onComplete;
        public string url;
    }
}
