/*
 * Caches Wi-Fi and connection state read from a Java class. Init registers CallBack as the native
 * notification target and reads the state once. Each CallBack refreshes both flags before raising
 * OnStateChanged, so handlers see the new values.
 */
using UnityEngine;

public class SDKWifi : SDKInterface<SDKWifi>
{

    public System.Action OnStateChanged;

    bool isWifi;
    public bool IsWifi {
        get {
            return this.isWifi;
        }
    }
    bool isConnected;
    public bool IsConnected {
        get {
            return this.isConnected;
        }
    }

    protected override string GetJavaClass()
    {
        return "com.zalmerio.wifi.SDKWifi";
    }

    public void Init() {
        CallAPI("Init", new object[] { name, "CallBack" });
        GetState();
    }

    public void CallBack(string msg) {
        this.GetState();
        if (this.OnStateChanged != null)
            this.OnStateChanged();
    }

    /// <summary>
    /// Queries the native side directly and leaves the cached IsConnected value unchanged.
    /// </summary>
    public bool IsNetworkConnecting() {
        return this.CallAPI<bool>("IsConnected");
    }

    public void GetState() {
        this.isWifi = this.CallAPI<bool>("IsWifi");
        this.isConnected = this.CallAPI<bool>("IsConnected");
    }

}
