/*
 * Keeps the client's auction state in step with server replies. Hero-info and refetch events
 * request the player's own listings (41024) and sale log (41026). Protocol handlers store each
 * reply in the public lists and page fields, then push it to the sell hall panel or dispatch an
 * event. A browse reply clears isDirty and a change notice (41027) sets it, so readers can tell
 * when auctioninfolist is out of date. Browsing goes out as a facade notification rather than as a
 * direct protocol send.
 */
using System;
using System.Collections.Generic;
using NetProtocol;
using Config;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;

public class AuctionManager : ManagerTemplate<AuctionManager> {

	/// <summary>
	/// Starts false, becomes true after a 41027 change notice, and goes back to false once a browse
	/// reply (41020) has been stored.
	/// </summary>
	public bool isDirty = false;
	/// <summary>
	/// These paging fields are copied from the latest browse reply; before any reply arrives they
	/// keep these starting values.
	/// </summary>
	public int PageInfoMax = 0;
	public int PageInfoCurrent = 1;
	public int PageInfoType = 0;
	public int PageInfoPram = 0;

	/// <summary>
	/// Holds the player's own listings from the last 41024 reply; isSelfAuctionShelfFull reads its
	/// count.
	/// </summary>
	public List<AuctionItemInfo> sellinfolist = new List<AuctionItemInfo>();
	public List<AuctionItemInfo> auctioninfolist = new List<AuctionItemInfo>();
	public List<AuctionLog> loglist = new List<AuctionLog>();

	protected override void OnInit()
	{
		EventManager.instance.AddEventListener( EventManager.instance, "GET_HERO_INFO", ReqAuctionInfo );
		EventManager.instance.AddEventListener( AuctionManager.instance, "AUCTION_REFETCH_INFO", ReqAuctionInfo );

		// Each handler reads args[0] as the result code and acts only when it is 0; args[1]
		// carries the decoded response object.
		ProtocolManager.instance.AddProtocolListener( 41020, GetAuctionInfo );
		ProtocolManager.instance.AddProtocolListener( 41021, GetPutOnShelveResp );
		ProtocolManager.instance.AddProtocolListener( 41024, GetSelfInfoResp );
		ProtocolManager.instance.AddProtocolListener( 41023, GetPutOffShelveResp );
		ProtocolManager.instance.AddProtocolListener( 41026, GetLogResp );
		ProtocolManager.instance.AddProtocolListener( 41027, GetChangeResp );
	}
	
	protected override void OnDispose()
	{
		EventManager.instance.RemoveEventListener( EventManager.instance, "GET_HERO_INFO" , ReqAuctionInfo );
		EventManager.instance.RemoveEventListener( AuctionManager.instance, "AUCTION_REFETCH_INFO", ReqAuctionInfo );

		ProtocolManager.instance.RemoveProtocolListener( 41020, GetAuctionInfo );
		ProtocolManager.instance.RemoveProtocolListener( 41021, GetPutOnShelveResp );
		ProtocolManager.instance.RemoveProtocolListener( 41024, GetSelfInfoResp );
		ProtocolManager.instance.RemoveProtocolListener( 41023, GetPutOffShelveResp );
		ProtocolManager.instance.RemoveProtocolListener( 41026, GetLogResp );
		ProtocolManager.instance.RemoveProtocolListener( 41027, GetChangeResp );
	}

	void GetAuctionInfo( params object[] args )
	{
		// On a nonzero result code every field keeps its previous value and no completion event is
		// sent.
		if( (int)args[ 0 ] == 0 )
		{
			AuctionInfoResp infoResponse = args[ 1 ] as AuctionInfoResp;
			// The list object is new, so changing auctioninfolist leaves the response array alone,
			// but the item objects inside it are shared with the response.
			List<AuctionItemInfo> infolist = new List<AuctionItemInfo>(infoResponse.sale_info_list);
			PageInfoMax = infoResponse.max_page;
			PageInfoCurrent = infoResponse.page;
			PageInfoType = infoResponse.type;
			PageInfoPram = infoResponse.param1;
			this.auctioninfolist = infolist;
			// Cleared before the completion event, so listeners see the list as current.
			isDirty = false;
			PrireLin.Managers.EventManager.instance.DispatchEvent( AuctionManager.instance, "AUCTION_GET_INFO_COMPLETE");
		}
	}
	
	void GetSelfInfoResp( params object[] args )
	{
		if( (int)args[ 0 ] == 0 )
		{
			AuctionSelfInfoResp infoResponse = args[ 1 ] as AuctionSelfInfoResp;
			sellinfolist = new List<AuctionItemInfo>(infoResponse.self_sale_info_list);
			// If the sell hall panel is not open, the list is still stored but not shown.
			Panel panel = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.SELL_HALL_PANEL);
			if( panel != null){
				panel.UpdatePart<SellConfigView>(new object[]{SellConfigView.UpdateType.UpdateAuctionList , sellinfolist});
			}
		}
	}
	
	public bool isSelfAuctionShelfFull()
	{
		bool isFull = false;
		// Uses a fixed limit of 10, and the answer is only as fresh as the last 41024 reply. A
		// put-on reply does not update sellinfolist, so the count stays old until ReqAuctionInfo
		// or GetSelfAuctionItemList refetches.
		if( sellinfolist.Count >= 10 )
		{
			isFull = true;
		}
		return isFull;
	}
	
	void GetLogResp( params object[] args )
	{
		if( (int)args[ 0 ] == 0 )
		{
			AuctionSelfLogResp infoResponse = args[ 1 ] as AuctionSelfLogResp;
			loglist = new List<AuctionLog>(infoResponse.auction_self_logs);
			Panel panel = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.SELL_HALL_PANEL);
			if( panel != null){
				// The log view receives the whole response object, not loglist.
				panel.UpdatePart<SellLogView>(new object[]{infoResponse});
			}
		}
	}
	
	void GetPutOnShelveResp( params object[] args )
	{
		if( (int)args[ 0 ] == 0 )
		{
			SellHallView panel = ManagerTemplate<UIManager>.instance.getPanel(ResConfig.SELL_HALL_PANEL) as SellHallView;
			// The storage view is refreshed only if the sell hall panel is open, as its siblings do.
			if( panel != null){
				panel.UpdatePart<SellConfigView>(new object[]{SellConfigView.UpdateType.UpdataStorage});
			}
		}
	}
	
	void GetPutOffShelveResp( params object[] args )
	{
		if( (int)args[ 0 ] == 0 )
		{
		}
	}
	
	void GetChangeResp( params object[] args )
	{
		if( (int)args[ 0 ] == 0 )
		{
			// This handler only flags and announces the change and sends no new request;
			// auctioninfolist is reloaded only when a later browse reply arrives.
			isDirty = true;
			PrireLin.Managers.EventManager.instance.DispatchEvent( AuctionManager.instance, "AUCTION_INFO_DIRTY" );
		}
	}

	void ReqAuctionInfo( params object[] args ) {
		// Both requests carry no body; their replies land in GetSelfInfoResp and GetLogResp.
		ProtocolManager.instance.SendMessage( 41024 , null );
		ProtocolManager.instance.SendMessage( 41026 , null );
	}
	
	//拍卖所浏览请求
	public void GotoAuction( int page , int type , int parm ){
		AuctionInfoReq request = new AuctionInfoReq();
		// The casts to short wrap around without an error: a page of 70000 becomes 4464 (70000 −
		// 65536).
		request.page = (short)page;
		request.type = (short)type;
		request.param1 = (short)parm;
		
		// Goes to AuctionCommand with the type string "AUCTION_GET_REQ"; browse replies are
		// handled by GetAuctionInfo.
		Facade.Instance.SendNotification( AuctionCommand.NAME, request, "AUCTION_GET_REQ" );
	}

	/// <summary>
	/// Builds a display item for a goods id at a given strength and luck with no server round trip.
	/// Each property is the config's base value scaled by the strengthen row's extraProperty
	/// percent.
	/// </summary>
	public InvGameItem StrengthLuck( long id , short strength , byte luck , short num )
	{
		Goodscfg goodcfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(id);
		GoodsInfoList goodList = new GoodsInfoList();
		goodList.goods_id = id;
		// Every item built here gets this same instance id.
		goodList.id = 10001L;
		goodList.strengthen = (byte)strength;
		goodList.total = num;
		
		Strengthen strengthen = new Strengthen();
		// When strength is not positive, a freshly constructed Strengthen is used without a table
		// lookup. When the lookup finds no row, strengthen is null and property_list is left unset
		// by this block.
		if( strength > 0 )
		{
			strengthen = ManagerTemplate<CraftManager>.instance.GetStrengthenConfig(strength);
		}
		List<GoodsPropertyList> goodPropertyLists = new List<GoodsPropertyList>();
		if( strengthen != null )
		{
			for (int i = 0; i < goodcfg.equipAttr.addProperty.Count; i++)
			{
				if (strengthen.extraProperty > 0)
				{
					GoodsPropertyList goodPropertyList = new GoodsPropertyList();
					// Enum.Parse throws if the configured property type string names no member of
					// IntPropertyUpdateType.
					PlayerProperty.IntPropertyUpdateType type = 
						(PlayerProperty.IntPropertyUpdateType)Enum.Parse(typeof(PlayerProperty.IntPropertyUpdateType), goodcfg.equipAttr.addProperty[i].propertyType);
					goodPropertyList.key = (byte)type;
					// The float division gives a percent, rounded up: a base of 205 with
					// extraProperty 15 gives 205 × 0.15 = 30.75, which becomes 31.
					goodPropertyList.value = (long)Math.Ceiling(goodcfg.equipAttr.addProperty[i].propertyValue*(strengthen.extraProperty/100f));
					goodPropertyLists.Add(goodPropertyList);
				}
			}
			goodList.property_list = goodPropertyLists.ToArray();
		}
		
		// Luck is appended after any strengthen properties and the array is rebuilt from the same
		// list, so property_list ends up holding both kinds.
		if( luck > 0 )
		{
			GoodsPropertyList goodPropertyList = new GoodsPropertyList();
			goodPropertyList.key = 54;
			goodPropertyList.value = luck;
			goodPropertyLists.Add(goodPropertyList);
			goodList.property_list = goodPropertyLists.ToArray();
		}

		InvGameItem item = new InvGameItem(goodList);

		return item;
	}

	public void GetSelfAuctionItemList(){
		// Requests only the player's own listings; the reply refreshes sellinfolist through
		// GetSelfInfoResp.
		ProtocolManager.instance.SendMessage( 41024 , null );
	}
}
