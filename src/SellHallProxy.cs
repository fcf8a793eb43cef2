/*
 * Connects the network layer to the sell hall. While registered it listens on protocol 41020 and
 * forwards each received AuctionInfoResp as GET_AUCTION_INFO_COMP, which SellHallMediator turns
 * into a listing update.
 */
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class SellHallProxy:Proxy
{
    
    public new static string NAME = "SellHallProxy";
    
    public SellHallProxy()
        : base(NAME)
    {

    }

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(41020, new EventListener(OnGetAuctionInfoResp));
    }

    public override void OnRemove()
    {
        ProtocolManager.instance.RemoveProtocolListener(41020, new EventListener(OnGetAuctionInfoResp));
    }

    private void OnGetAuctionInfoResp(params object[] args)
    {
        // The response is read from the second argument; an object of another type reaches the
        // mediator as null through the `as` cast.
        AuctionInfoResp auctionInfoResp = args[1] as AuctionInfoResp;
        this.SendNotification(SellHallNotes.GET_AUCTION_INFO_COMP, auctionInfoResp);
        
    }
}
