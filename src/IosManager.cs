/*
 * Lazily created singleton that forwards IosBase's App Store pay hooks to native functions linked
 * into the iOS player. It also runs the native initXunfeiSDK at most once.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IosManager : IosBase
{
    private static IosManager _instance;
    private bool isInit = false;

    public static IosManager instance
    {
        get
        {
            // Created on first access. It is a plain object rather than a component, so it needs
            // no scene.
            if (_instance == null)
            {
                _instance = new IosManager();
            }

            return _instance;
        }
    }

	public  void InitFirst(){
		// isInit is set after the first call regardless of the outcome, so later calls from
		// SdkOne.OpenLoginWindow do nothing.
		if(!isInit){
			initXunfeiSDKEx();
		}
		
		isInit = true;
	}



	public override void _BuyProductEx(string productId){
		_BuyProduct(productId);
	}
	
	public override void _InitAppStorePayEx(string callBackObjectName , string payCallbackUrl)
	{
		_InitAppStorePay(callBackObjectName, payCallbackUrl);
	}
	public override void _ResetPayCallBackUrlEx(string callBackUrl)
	{
		_ResetPayCallBackUrl(callBackUrl);
	}
	public override void _StartBuyProductEx(string serverId , string orderId, string exInfo , string productId)
	{
		_StartBuyProduct( serverId ,  orderId, exInfo , productId );
	}
	public override void _UpdateAppEx(string url){
		_UpdateApp(url);
	}



	[DllImport("__Internal")]
	private static extern void _BuyProduct(string productId); 
	
	[DllImport("__Internal")]
	private static extern void _InitAppStorePay(string callBackObjectName , string payCallbackUrl); 
	
	[DllImport("__Internal")]
	private static extern void _ResetPayCallBackUrl(string callBackUrl);
	
	[DllImport("__Internal")]
	private static extern void _StartBuyProduct(string serverId , string orderId, string exInfo , string productId);
	
	[DllImport("__Internal")]
	private static extern void _UpdateApp(string url);

}
