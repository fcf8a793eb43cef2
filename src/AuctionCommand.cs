/*
 * Routes auction requests to AuctionProxy. The command is registered under AuctionCommand.NAME,
 * and the notification's Type string picks which proxy send method receives the Body. The proxy
 * forwards that Body to the server unchanged, and Types that match no case are ignored.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using PrireLin.Managers;

public class AuctionCommand : SimpleCommand
{
    /// <summary>
    /// The new modifier hides an inherited NAME, so this value is the key that AuctionModule
    /// registers and that senders use.
    /// </summary>
    public static new string NAME = "AuctionCommand";

    public override void Execute(INotification notification)
    {
        AuctionProxy auctionProxy = Facade.RetrieveProxy(AuctionProxy.NAME) as AuctionProxy;
        switch (notification.Type)
        {
            case "AUCTION_PUT_ON_SHELVE":
                auctionProxy.reqPutOnShelve(notification.Body);
                break;
            case "AUCTION_PUT_OFF_SHELVE":
                auctionProxy.reqPutOffShelve(notification.Body);
                break;
            case "AUCTION_BUY_REQ":
                auctionProxy.reqBuyFromAuction(notification.Body);
                break;
            case "AUCTION_GET_REQ":
                auctionProxy.reqGetInfoAuction(notification.Body);
                break;
        }
    }
}
