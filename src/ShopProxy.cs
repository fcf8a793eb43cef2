/*
 * Sends shop network requests: mall list requests on protocol 46000, and NPC shop purchases on
 * 15600.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;
using NetProtocol;

public class ShopProxy : Proxy 
{
	public static string NAME = "ShopProxy";
	
	public ShopProxy() : base (NAME)
	{
		
	}
	
	public override void OnRegister()
	{
	}

	public void SentGetChea(int ty)
	{
		MallShoplistReq req = new MallShoplistReq();
		// The byte cast keeps only the low 8 bits. The types 5 and 6 used by CheaPanel fit.
		req.type = (byte)ty;
		ProtocolManager.instance.SendMessage(46000,req);
	}

	public void buyItem(BuyGoodsReq bgr)
	{
		ProtocolManager.instance.SendMessage(15600,bgr);
	}
}
