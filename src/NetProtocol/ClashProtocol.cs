/*
 * Assigns the clash messages ids 19100 through 19106, each through an empty Command subclass whose
 * Cmd attribute names the id, message type and label. 19101 is declared last, after 19106.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(19100, typeof(NetProtocol.ClashInfoResp), "巅峰对决信息")]
    class ClashInfoRespCommand : Command
    {
        public ClashInfoRespCommand()
        {
        }
    }
    
    [Cmd(19102, typeof(NetProtocol.ClashGetRewardResp), "领取排行奖励")]
    class ClashGetRewardRespCommand : Command
    {
        public ClashGetRewardRespCommand()
        {
        }
    }

    [Cmd(19103, typeof(NetProtocol.ClashBuyCountResp), "购买次数")]
    class ClashBuyCountRespCommand : Command
    {
        public ClashBuyCountRespCommand()
        {
        }
    }

	[Cmd(19104, typeof(NetProtocol.ClashMaxRankRewardResp), "最高奖励信息")]
	class ClashMaxRankRewardRespCommand : Command
	{
		public ClashMaxRankRewardRespCommand()
		{
		}
	}

	[Cmd(19105, typeof(NetProtocol.ClashShopBuyReq), "竞技积分商店")]
	class ClashShopBuyReqCommand : Command
	{
		public ClashShopBuyReqCommand()
		{
		}
	}

	/// <summary>
	/// 19105 and 19106 are the only Req types here; the other five are Resp types.
	/// </summary>
	[Cmd(19106, typeof(NetProtocol.RandomFightListReq), "刷新对手")]
	class RandomFightListReqCommand : Command
	{
		public RandomFightListReqCommand()
		{
		}
	}
    [Cmd(19101, typeof(NetProtocol.ClashNewInfoResp), "挑战后，新的信息")]
    class ClashNewInfoRespCommand : Command
    {
        public ClashNewInfoRespCommand()
        {
        }
    }
}
