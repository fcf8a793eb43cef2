/*
 * Routes billboard notifications: a BILLBOARD_RANK type casts its body to RankPowerReq and hands
 * it to the registered BillboardProxy to send, and other types are ignored.
 */
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BillboardCommand : SimpleCommand
{
    public static string NAME = "BillboardCommand";
    public override void  Execute(INotification notification)
    {
        BillboardProxy _proxy = Facade.RetrieveProxy(BillboardProxy.NAME) as BillboardProxy;

        switch (notification.Type)
        {
            case BillboardNotes.BILLBOARD_RANK:
                _proxy.SentRank((RankPowerReq)notification.Body);
                break;
        }
    }
}
