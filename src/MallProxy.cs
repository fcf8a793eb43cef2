/*
 * Sends mall requests to the server; each method passes one request object to SocketManager under
 * its own numeric message id.
 */
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;
using PrireLin.Managers;
using PrireLin.Time;
using PrireLin.Files;

public class MallProxy : Proxy
{
    public static string NAME = "MallProxy";

    ////////////////////////////////////////////

    #region implemented abstract members of Proxy
    public MallProxy()
        : base(NAME)
    {

    }

    public void MallPageInfoReq(int type)
    {
        MallShoplistReq req = new MallShoplistReq();
        // In an unchecked context the cast keeps only the low 8 bits, so 300 becomes 44.
        req.type = (byte)type;

        SocketManager.instance.SendMessage(46000, req);
    }

    public void MallBuyReq(MallBuyshopReq req)
    {
        SocketManager.instance.SendMessage(46001, req);
    }

    public override void OnRegister()
    {
        
    }

		internal void LevelGoodsBuyReq(NetProtocol.LevelSaleBuyReq levelSaleBuyReq)
		{
			SocketManager.instance.SendMessage(46011, levelSaleBuyReq);
		}

		internal void QuickBuyReq(NetProtocol.QuickBuyReq quickBuyReq)
		{
			SocketManager.instance.SendMessage(46020, quickBuyReq);
		}
    #endregion
}
