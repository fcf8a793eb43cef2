/*
 * Network side of the auction feature. Its req methods send request bodies to the server under
 * auction protocol ids. On register it listens for put-on, put-off and buy replies, the backpack
 * update event and AuctionManager's info events, and it turns those events into PureMVC
 * notifications for the mediator. OnRemove removes each listener added in OnRegister with the same
 * delegate.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;
using NetProtocol;

public class AuctionProxy : Proxy
{
    public static new string NAME = "AuctionProxy";

    public AuctionProxy() : base(NAME)
    {
    }

    public void reqPutOnShelve(object body)
    {
        // The body is passed through as given; callers build the protocol request object.
        ProtocolManager.instance.SendMessage((int)GameProtocol.Auction.AuctionPutOnShelves, body);
    }

    public void reqPutOffShelve(object body)
    {
        ProtocolManager.instance.SendMessage((int)GameProtocol.Auction.AuctionPutOffShelves, body);
    }

    public void reqBuyFromAuction(object body)
    {
        ProtocolManager.instance.SendMessage((int)GameProtocol.Auction.AuctionBuy, body);
    }

    public void reqGetInfoAuction(object body)
    {
        ProtocolManager.instance.SendMessage((int)GameProtocol.Auction.AuctionGetInfo, body);
    }


    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener((int)GameProtocol.Auction.AuctionPutOnShelves, _OnGetPutOnShelvesResp);
        ProtocolManager.instance.AddProtocolListener((int)GameProtocol.Auction.AuctionPutOffShelves, _OnGetPutOffShelvesResp);
        ProtocolManager.instance.AddProtocolListener((int)GameProtocol.Auction.AuctionBuy, _OnGetAuctionBuyResp);

        EventManager.instance.AddEventListener(EventManager.instance, "BACKPACK_UPDATE", _OnBackpackUpdate);
        EventManager.instance.AddEventListener(ManagerTemplate<AuctionManager>.instance, AuctionNotes.AUCTION_GET_INFO_COMPLETE, _OnGetCompleteInfo);
        EventManager.instance.AddEventListener(ManagerTemplate<AuctionManager>.instance, AuctionNotes.AUCTION_INFO_DIRTY, _OnInfoDirty);
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)GameProtocol.Auction.AuctionPutOnShelves, _OnGetPutOnShelvesResp);
        ProtocolManager.instance.RemoveProtocolListener((int)GameProtocol.Auction.AuctionPutOffShelves, _OnGetPutOffShelvesResp);
        ProtocolManager.instance.RemoveProtocolListener((int)GameProtocol.Auction.AuctionBuy, _OnGetAuctionBuyResp);

        EventManager.instance.RemoveEventListener(EventManager.instance, "BACKPACK_UPDATE", _OnBackpackUpdate);
        EventManager.instance.RemoveEventListener(ManagerTemplate<AuctionManager>.instance, AuctionNotes.AUCTION_GET_INFO_COMPLETE, _OnGetCompleteInfo);
        EventManager.instance.RemoveEventListener(ManagerTemplate<AuctionManager>.instance, AuctionNotes.AUCTION_INFO_DIRTY, _OnInfoDirty);
    }

    private void _OnGetPutOnShelvesResp(params object[] args)
    {
        // args[0] must be 0 before the reply in args[1] is read; any other value skips the
        // handler.
        if ((int)args[0] == 0)
        {
            // The as-cast gives null if args[1] is another type, and reading result would then
            // throw.
            AuctionPutOnShelvesResp resp = args[1] as AuctionPutOnShelvesResp;

            // A result of 1 shows a tip; other results show nothing here.
            if (resp.result == 1)
            {
                TipsManager.ShowTip(2581);
            }

        }
    }

    private void _OnGetPutOffShelvesResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            AuctionPutOffShelvesResp resp = args[1] as AuctionPutOffShelvesResp;

            if (resp.result == 1)
            {
                TipsManager.ShowTip(2582);
            }

        }
    }

    private void _OnGetAuctionBuyResp(params object[] args)
    {
        if ((int)args[0] == 0)
        {
            AuctionBuyResp resp = args[1] as AuctionBuyResp;

            // Whenever args[0] is 0, the buy reply is forwarded to the mediator whether it
            // succeeded or not, so the popup can show either outcome.
            if (resp.result == 1)
            {
                TipsManager.ShowTip(258);
            }

            this.SendNotification(AuctionNotes.AUCTION_SHOW_BUY_RESULT,resp);
        }
    }

    private void _OnBackpackUpdate(params object[] args)
    {
        // Turns the global backpack event into a notification; the mediator redraws the put-page
        // storage only while it is visible.
        this.SendNotification(AuctionNotes.AUCTION_STORAGE_UPDATE);
    }

    private void _OnGetCompleteInfo(params object[] args)
    {
        // Relays AuctionManager's fetch completion so the mediator can redraw both shelves.
        this.SendNotification(AuctionNotes.AUCTION_GET_INFO_COMPLETE);
    }

    private void _OnInfoDirty(params object[] args)
    {
        // Relays the dirty flag; the mediator's refresh then requests a refetch.
        this.SendNotification(AuctionNotes.AUCTION_INFO_DIRTY);
    }

}
