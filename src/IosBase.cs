/*
 * Supplies the native-call surface shared by the iOS helpers. Most members are virtual hooks with
 * empty bodies. IosManager overrides only the App Store pay hooks, so the channel SDK calls made
 * by IOSJailbreakSDKHelper land on these empty bodies, and _GetUserInfoEx yields an empty string.
 * The microphone methods are concrete: each wraps one native call between two error-level log
 * markers.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IosBase  {

	
	public virtual void _BuyProductEx(string productId){

	}
	
	public virtual void _InitAppStorePayEx(string callBackObjectName , string payCallbackUrl)
    {
		
	}
	public virtual void _ResetPayCallBackUrlEx(string callBackUrl)
    {
		
	}
	public virtual void _StartBuyProductEx(string serverId , string orderId, string exInfo , string productId)
    {
		
	}
	public virtual void _UpdateAppEx(string url){
		
	}


	public virtual void DorveviaInitEx(string cuKey, string gameKey, string channelID, string gameVersion, string callbackName){
		
	}
	
	public virtual void DorveviaPayEx(string price, string productName, string buyInfo){
		
	}
	
	public virtual void DorveviaStartLoginEx(){
		
	}
	public virtual void _InitEx(string callBackObjectName, string configFileName){

	}
	
	public virtual void _LoginEx(){

	}
	public virtual string _GetUserInfoEx(){
        return string.Empty;
	}
	
	public virtual void _SettingEx(){
		
	}
	public virtual void _StartBuyProductEx( string buyInfo){
        
	}

	public  float getIosSysInfo(){
        return 0;
	}
	
	public  void initXunfeiSDKEx(){
		// Calls the native initXunfeiSDK directly. IosManager.InitFirst guards it with a flag so
		// it runs once.
		initXunfeiSDK();

	}

	public virtual void _SetAppIdKeyEx(string appId , string appKey){
		

	}
	//Start
	public void MicStartRecord(string receiveObj, string receivefunc)
	{
		// The "00" and "11" markers wrap the native call, so a missing "11" line means the native
		// call did not return.
		Debug.LogError ("-----------------------MicStartRecord------------00------");
		StartRecord (receiveObj , receivefunc);
		Debug.LogError ("-----------------------MicStartRecord------------11------");
	}
	//Stop
	public void MicStopRecord(string playerId, string uploadPath, string receiveObj, string receivefunc)
	{
		Debug.LogError ("-----------------------MicStopRecord------------00------");
		StopRecord (playerId , uploadPath, receiveObj, receivefunc);
		Debug.LogError ("-----------------------MicStopRecord------------11------");
	}
	//Close
	public  void MicCloseConnection()
	{
		Debug.LogError ("-----------------------MicCloseConnection------------00------");
		CloseConnection();
		Debug.LogError ("-----------------------MicCloseConnection------------11------");
	}
	//Play
	public void MicPlayRecord(string filePath,string soundValue)
	{
		Debug.LogError ("-----------------------MicPlayRecord------------00------");
		PlayRecord(filePath,soundValue);
		Debug.LogError ("-----------------------MicPlayRecord------------11------");
	}
	//StopPlay
	public void MicStopPlayRecord(){
		Debug.LogError ("-----------------------MicStopPlayRecord------------00------");
		StopPlayRecord ();
		Debug.LogError ("-----------------------MicStopPlayRecord------------11------");
		}
	/// <summary>
	/// "__Internal" binds to native code linked into the iOS player itself. Elsewhere, such as in
	/// the Editor, calling these fails because the entry point cannot be found.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void StartRecord(string receiveObj, string receivefunc);
	[DllImport ("__Internal")]
	private static extern void StopRecord(string playerId, string uploadPath, string receiveObj, string receivefunc);
	[DllImport ("__Internal")]
	private static extern void CloseConnection();
	[DllImport ("__Internal")]
	private static extern void PlayRecord(string filePath,string soundValue);

	[DllImport ("__Internal")]
	private static extern void StopPlayRecord();
	[DllImport ("__Internal")]
	private static extern void initXunfeiSDK();

	[DllImport ("__Internal")]
	private static extern float GetIosSystemInfo();

}
