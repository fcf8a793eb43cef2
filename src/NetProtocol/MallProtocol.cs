/*
 * Binds shop and mall messages to ids from 46000 to 46026, one empty Command subclass per message.
 * Each class carries a Cmd attribute with the id, message type and label. The first block covers
 * 46000, 46001, 46003, 46010, 46011, 46020–46023, 46025 and 46026. A second block fills 46002,
 * 46004, 46005 and 46024. Req types appear only at 46022, 46025 and 46026.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(46000, typeof(NetProtocol.MallShoplistResp), "商品列表")]
    class MallShoplistRespCommand : Command
    {
        public MallShoplistRespCommand()
        {
        }
    }

    [Cmd(46001, typeof(NetProtocol.MallBuyshopResp), "购买商品")]
    class MallBuyshopRespCommand : Command
    {
        public MallBuyshopRespCommand()
        {
        }
    }

    [Cmd(46003, typeof(NetProtocol.GetGiftResp), "响应获取礼包")]
    class GetGiftRespCommand : Command
    {
        public GetGiftRespCommand()
        {
        }
    }

	[Cmd(46010, typeof(NetProtocol.LevelSaleListResp), "等级限购商品列表")]
	class LevelSaleListRespCommand : Command
	{
		public LevelSaleListRespCommand()
		{
		}
	}

	[Cmd(46011, typeof(NetProtocol.LevelSaleBuyResp), "等级限购商品购买")]
	class LevelSaleBuyRespCommand : Command
	{
		public LevelSaleBuyRespCommand()
		{
		}
	}

	[Cmd(46020, typeof(NetProtocol.QuickBuyResp), "物品快捷购买")]
	class QuickBuyRespCommand : Command
	{
		public QuickBuyRespCommand()
		{
		}
	}

	[Cmd(46021, typeof(NetProtocol.ProbabilityShopInfoResp), "获取概率性商品信息")]
	class ProbabilityShopInfoRespCommand : Command
	{
		public ProbabilityShopInfoRespCommand()
		{ }
	}

	/// <summary>
	/// 46022 and 46023 carry the same label, so only the id and the type distinguish them.
	/// </summary>
	[Cmd(46022, typeof(NetProtocol.ProbabilityShopRefreshReq), "刷新商店")]
	class ProbabilityShopRefreshReqCommand : Command
	{
		public ProbabilityShopRefreshReqCommand()
		{ }
	}

	[Cmd(46023, typeof(NetProtocol.ProbabilityShopBuyResp), "刷新商店")]
	class ProbabilityShopBuyRespCommand : Command
	{
		public ProbabilityShopBuyRespCommand()
		{ }
	}

	[Cmd(46025, typeof(NetProtocol.BuyShopGoodsReq), "商品购买")]
	class BuyShopGoodsReqCommand : Command
	{
		public BuyShopGoodsReqCommand()
		{ }
	}

	[Cmd(46026, typeof(NetProtocol.RefreshShopReq), "商城刷新")]
	class RefreshShopReqCommand : Command
	{
		public RefreshShopReqCommand()
		{ }
	}
    /// <summary>
    /// From here the ids drop back to 46002, 46004 and 46005, then 46024, each one unused by the
    /// block above.
    /// </summary>
    [Cmd(46002, typeof(NetProtocol.MallChangeResp), "商城改变")]
    class MallChangeRespCommand : Command
    {
        public MallChangeRespCommand()
        {
        }
    }

    [Cmd(46004, typeof(NetProtocol.GiftListResp), "礼包列表")]
    class GiftListRespCommand : Command
    {
        public GiftListRespCommand()
        {
        }
    }

    [Cmd(46005, typeof(NetProtocol.MallRefreshInfromResp), "商城刷新通知")]
    class MallRefreshInfromRespCommand : Command
    {
        public MallRefreshInfromRespCommand()
        {
        }
	}

	/// <summary>
	/// 46024 falls between 46023 and 46025 from the first block.
	/// </summary>
	[Cmd(46024, typeof(NetProtocol.NewShopInfoResp), "商店信息")]
	class NewShopInfoRespCommand : Command
	{
		public NewShopInfoRespCommand()
		{ }
	}
}
