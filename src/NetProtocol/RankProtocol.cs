/*
 * Maps the rank messages to ids 45000–45002 through empty Command subclasses tagged with Cmd. The
 * first two use Resp types and 45002 uses a Req type.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(45000, typeof(NetProtocol.RankGuildLevelResp), "帮派排行")]
    class RankGuildLevelRespCommand : Command
    {
        public RankGuildLevelRespCommand()
        {
        }
    }

    [Cmd(45001, typeof(NetProtocol.RankPowerResp), "战力排行")]
    class RankPowerRespCommand : Command
    {
        public RankPowerRespCommand()
        {
        }
    }

    [Cmd(45002, typeof(NetProtocol.RankPowerByPcReq), "排行")]
    class RankPowerByPcReqCommand : Command
    {
        public RankPowerByPcReqCommand()
        {
        }
    }
}
