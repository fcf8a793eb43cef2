/*
 * Wraps the fashion network requests. Each method casts its body with as to the matching request
 * type and passes it to ProtocolManager with its function code. GetFashionInfo sends the info-list
 * code with no body, and registering or removing the proxy does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;
//时装系统 Proxy
public class FashionProxy : Proxy
{
	public new static string NAME = "FashionProxy";
	
	public FashionProxy () : base (NAME)
	{		
	}
	
	public override void OnRegister ()
	{
		
	}
	
	public override void OnRemove ()
	{
		
	}
	
	/// <summary>
	/// 请求获得时装信息
	/// </summary>
	public void GetFashionInfo()
	{
		ProtocolManager.instance.SendMessage((int)NetProtocol.PackageFunctionCode.FUNCTION_FASHION_INFOLIST,null);
	}
	
	/// <summary>
	/// 请求 激活造型 
	/// </summary>
	public void ActiveFashion(object body)
	{
		// A body of any other type becomes null here and is passed on as null.
		FashionActiveReq req = body as FashionActiveReq;
		ProtocolManager.instance.SendMessage((int)NetProtocol.PackageFunctionCode.FUNCTION_FASHION_ACTIVE,req);
	}
	
	/// <summary>
	/// 请求 请求穿上造型
	/// </summary>
	public void DressFashion(object body)
	{
		DressFashionReq dressFashionReq = body as DressFashionReq;
		ProtocolManager.instance.SendMessage((int)NetProtocol.PackageFunctionCode.FUNCTION_FASHION_DRESS,dressFashionReq);
	}
	
	/// <summary>
	/// 请求 显示或者隐藏时装
	/// </summary>
	public void HideOrShowFashion(object body)
	{
		FashionHiddenReq forideOrShowFashionReq = body as FashionHiddenReq;
		ProtocolManager.instance.SendMessage((int)NetProtocol.PackageFunctionCode.FUNCTION_FASHION_HIDDEN,forideOrShowFashionReq);
	}
}
