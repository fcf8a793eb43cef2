/*
 * Routes mall requests to MallProxy. The notification's Type picks the request, and its Body is
 * cast to that request's argument type. MallMediator and other senders post MallCommand.NAME with
 * a type taken from MallNotes; a type that matches no case does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MallCommand : SimpleCommand
{
    public static string NAME = "MallCommand";

    public override void Execute(INotification notification)
    {
        MallProxy      proxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;

        switch (notification.Type)
        {
            case MallNotes.MALL_PAGE_INFO_REQ:
                proxy.MallPageInfoReq((int) notification.Body);
                break;

            case MallNotes.MALL_BUY_REQ:
                proxy.MallBuyReq((NetProtocol.MallBuyshopReq) notification.Body);
                break;
							case MallNotes.LEVEL_GOODS_BUY_REQ:
								proxy.LevelGoodsBuyReq((NetProtocol.LevelSaleBuyReq)notification.Body);
							break;
							case MallNotes.QUICK_BUY_REQ:
								proxy.QuickBuyReq((NetProtocol.QuickBuyReq)notification.Body);
							break;
        }
    }
}
