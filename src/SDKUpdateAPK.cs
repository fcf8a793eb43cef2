/*
 * Bridges APK downloads to a Java class. Init registers name and the ProgressUpdateCallBack method
 * as the progress target, UpdateAPK passes the url and md5 on, and each progress message arrives
 * in ProgressUpdateCallBack, which only logs it.
 */
using UnityEngine;

/// <summary>
/// apk更新sdk
/// </summary>
public class SDKUpdateAPK : SDKInterface<SDKUpdateAPK>
{

    public System.Action OnDownloadProgressChanged;

    /// <summary>
    /// 下载apk
    /// </summary>
    public void UpdateAPK(string url, string md5) {
        CallAPI("DownloadAPK", new object[] { url, md5 });
    }

    /// 初始化下载回调
    public void Init()
    {
        CallAPI("Init", new object[] { name ,"ProgressUpdateCallBack"});
    }

    /// 下载进度回调
    public void ProgressUpdateCallBack(string msg)
    {
        Debug.LogError("ProgressUpdateCallBack : " + msg);
    }

    protected override string GetJavaClass()
    {
        return "com.zalmerio.download.SDKAPKDownLoad";
    }
}
