using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bridge from a script to its native platform class (GetJavaClass). One instance per type: the
/// component made last. Calls go to SDKPlatform.
/// </summary>
public abstract class SDKInterface<T> : MonoBehaviour where T : SDKInterface<T>
{
    private static T _instance;
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                Object.DontDestroyOnLoad(go);
                go.AddComponent<T>();
            }
            return _instance;
        }
    }

    protected SDKInterface()
    {
        _instance = this as T;
    }

    protected virtual string GetJavaClass()
    {
        return GetType().Name;
    }

    protected void CallAPI(string method, params object[] args)
    {
        CallPlatform(method, args);
    }

    protected R CallAPI<R>(string method, params object[] args)
    {
        object result = CallPlatform(method, args);
        return result is R ? (R)result : default(R);
    }

    private object CallPlatform(string method, object[] args)
    {
        return SDKPlatform.Call(GetJavaClass(), method, args);
    }
}

/// <summary>
/// The native platform side, which the player here does not have; it answers as a stand-in:
/// GetText gives the settings text (the text asset "ServerInfo" in Resources, i.e.
/// src/Resources/ServerInfo.xml), the network queries answer connected, the device queries answer
/// this machine, and every other call does nothing and answers null.
/// </summary>
public static class SDKPlatform
{
    public const string SETTINGS_TEXT = "ServerInfo";

    public static object Call(string javaClass, string method, object[] args)
    {
        DaltaVo.Log(javaClass + "." + method);
        switch (method)
        {
            case "GetText":
                TextAsset text = Resources.Load(SETTINGS_TEXT) as TextAsset;
                return text == null ? null : text.text;
            case "IsConnected":
            case "IsWifi":
                return true;
            case "GetDeviceID":
            case "GetDeviceModule":
                return System.Environment.MachineName;
            case "GetAppName":
                return System.Diagnostics.Process.GetCurrentProcess().ProcessName;
        }
        return null;
    }
}

/// <summary>
/// Calls to one native platform class, for scripts that are not components.
/// </summary>
public class SDKUtil
{
    private string _javaClass;

    public SDKUtil(string javaClass)
    {
        _javaClass = javaClass;
    }

    public void CallAPI(string method, params object[] args)
    {
        SDKPlatform.Call(_javaClass, method, args);
    }
}

/// <summary>
/// The device and app as the platform reports them.
/// </summary>
public class SDKAppState : SDKInterface<SDKAppState>
{
    public string GetDeviceID()
    {
        return CallAPI<string>("GetDeviceID");
    }

    public string GetDeviceModule()
    {
        return CallAPI<string>("GetDeviceModule");
    }

    public string GetAppName()
    {
        return CallAPI<string>("GetAppName");
    }
}

/// <summary>
/// The platform's push messages; Init registers this object's callback.
/// </summary>
public class SDKJPush : SDKInterface<SDKJPush>
{
    public void Init()
    {
        CallAPI("Init", new object[] { name, "CallBack" });
    }

    public void CallBack(string msg)
    {
        DaltaVo.Log("JPush:" + msg);
    }
}

/// <summary>
/// The platform's game notices, such as the download of a new version.
/// </summary>
public class SDKGameNotice : SDKInterface<SDKGameNotice>
{
    public void ShowDownload(object[] data)
    {
        CallAPI("ShowDownload", data);
    }
}
