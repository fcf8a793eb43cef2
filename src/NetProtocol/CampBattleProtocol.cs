/*
 * Binds the siege-battle messages to command ids 18000 through 18015, one empty Command subclass
 * per message. Each class is tagged by a Cmd attribute holding the id, message type and label. The
 * first group takes 18000–18003, 18005, 18006, 18008, 18009 and 18015, and a second group fills
 * 18004, 18007 and 18010–18013. Only 18002 and 18015 use Req types; the rest use Resp types.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(18000, typeof(NetProtocol.CampBattleInvoteFightResp), "申请参加攻城")]
    class CampBattleInvoteFightRespCommand : Command
    {
        public CampBattleInvoteFightRespCommand()
        {
        }
    }
    [Cmd(18001, typeof(NetProtocol.CampBattleStriverFlagResp), "申请夺旗")]
    class CampBattleStriverFlagRespCommand : Command
    {
        public CampBattleStriverFlagRespCommand()
        {
        }
    }
    [Cmd(18002, typeof(NetProtocol.CampBattleJoinReq), "跳转至攻城战场")]
    class CampBattleJoinReqCommand : Command
    {
        public CampBattleJoinReqCommand()
        {
        }
    }

    [Cmd(18003, typeof(NetProtocol.CampBattleFlagStatusResp), "旗子的相关信息")]
    class CampBattleFlagStatusRespCommand : Command
    {
        public CampBattleFlagStatusRespCommand()
        {
        }
    }
    [Cmd(18005, typeof(NetProtocol.CampBattleStatusResp), "攻城状态")]
    class CampBattleStatusRespCommand : Command
    {
        public CampBattleStatusRespCommand()
        {
        }
    }
    [Cmd(18006, typeof(NetProtocol.CampBattleTimeResp), "获取攻城时间")]
    class CampBattleTimeRespCommand : Command
    {
        public CampBattleTimeRespCommand()
        {
        }
    }
    [Cmd(18008, typeof(NetProtocol.CampBattleKillRankResp), "攻城的杀人排行")]
    class CampBattleKillRankRespCommand : Command
    {
        public CampBattleKillRankRespCommand()
        {
        }
    }
    [Cmd(18009, typeof(NetProtocol.CampBattleLordsResp), "城主信息")]
    class CampBattleLordsRespCommand : Command
    {
        public CampBattleLordsRespCommand()
        {
        }
    }

    /// <summary>
    /// 18015 jumps past the second group's ids. 18014 is not assigned in this file.
    /// </summary>
    [Cmd(18015, typeof(NetProtocol.CampBattleRewardReq), "帮派战奖励")]
    class CampBattleRewardReqCommand : Command
    {
        public CampBattleRewardReqCommand()
        {
        }
    }

    

    /// <summary>
    /// The entries from here on take the ids skipped above, so every number from 18000 to 18013 is
    /// assigned exactly once.
    /// </summary>
    [Cmd(18004, typeof(NetProtocol.CampBattleNoticeCampStatusResp), "攻城通知所有攻城玩家客户端弹面板")]
    class CampBattleNoticeCampStatusRespCommand : Command
    {
        public CampBattleNoticeCampStatusRespCommand()
        {
        }
    }
    [Cmd(18007, typeof(NetProtocol.CampBattleEnterInfoResp), "玩家进入攻城推送的一些信息")]
    class CampBattleEnterInfoRespCommand : Command
    {
        public CampBattleEnterInfoRespCommand()
        {
        }
    }
    [Cmd(18010, typeof(NetProtocol.CampBattleGuildRankResp), "帮派伤害排行")]
    class CampBattleGuildRankRespCommand : Command
    {
        public CampBattleGuildRankRespCommand()
        {
        }
    }
    [Cmd(18011, typeof(NetProtocol.CampBattleBossHpResp), "Boss血量")]
    class CampBattleBossHpRespCommand : Command
    {
        public CampBattleBossHpRespCommand()
        {
        }
    }

    [Cmd(18012, typeof(NetProtocol.CampBattleMasterResp), "当前占领者")]
    class CampBattleMasterRespCommand : Command
    {
        public CampBattleMasterRespCommand()
        {
        }
    }

    /// <summary>
    /// CampStageResp is the only type in this file without the CampBattle prefix, and its command
    /// class name follows the type name.
    /// </summary>
    [Cmd(18013, typeof(NetProtocol.CampStageResp), "攻城阶段")]
    class CampStageRespCommand : Command
    {
        public CampStageRespCommand()
        {
        }
    }
}
