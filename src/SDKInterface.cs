using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bridge from a script to its native platform class (GetJavaClass). One instance per type: the
/// component made last. The player here has no native side, so CallAPI answers as the stand-in
/// platform: GetText gives the settings text (the text asset "ServerInfo" in Resources), the
/// network queries answer connected, and every other call does nothing and answers the default.
/// </summary>
public abstract class SDKInterface<T> : MonoBehaviour where T : SDKInterface<T>
{
    public const string SETTINGS_TEXT = "ServerInfo";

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
        DaltaVo.Log(GetJavaClass() + "." + method);
        switch (method)
        {
            case "GetText":
                TextAsset text = Resources.Load(SETTINGS_TEXT) as TextAsset;
                return text == null ? null : text.text;
            case "IsConnected":
            case "IsWifi":
                return true;
        }
        return null;
    }
}
