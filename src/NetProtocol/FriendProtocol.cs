/*
 * Ties friend, wishing and invite messages to ids 16000 through 16023, using one Cmd-tagged,
 * constructor-only subclass of Command per message. The first block runs 16000–16002, 16004 and
 * 16010–16023, and the closing block fills 16003 and 16005–16008. 16009 is not used in this file.
 * Each id appears once. Five ids use Req types and the rest use Resp types.
 */
using PrireLin.Net.Protocol;

namespace NetProtocol
{
    [Cmd(16000, typeof(NetProtocol.FriendFindResp), "查找玩家")]
    class FriendFindRespCommand : Command
    {
        public FriendFindRespCommand()
        {
        }
    }
    [Cmd(16001, typeof(NetProtocol.FriendAddResp), "批量添加玩家为好友")]
    class FriendAddRespCommand : Command
    {
        public FriendAddRespCommand()
        {
        }
    }
    [Cmd(16002, typeof(NetProtocol.FriendSelectResp), "玩家的联系人列表")]
    class FriendSelectRespCommand : Command
    {
        public FriendSelectRespCommand()
        {
        }
    }
    [Cmd(16004, typeof(NetProtocol.FriendDelResp), "要删除的玩家的id")]
    class FriendDelRespCommand : Command
    {
        public FriendDelRespCommand()
        {
        }
    }

    [Cmd(16010, typeof(NetProtocol.FriendTrackingTimeResp), "获取追踪符的信息")]
    class FriendTrackingTimeRespCommand : Command
    {
        public FriendTrackingTimeRespCommand()
        {
        }
    }

    [Cmd(16011, typeof(NetProtocol.FriendUseTrackingResp), "使用追踪")]
    class FriendUseTrackingRespCommand : Command
    {
        public FriendUseTrackingRespCommand()
        {
        }
    }
    /// <summary>
    /// 16012 is the first Req type in the file. The others are at 16016, 16018, 16021 and 16023.
    /// </summary>
    [Cmd(16012, typeof(NetProtocol.FriendSynchronizationReq), "同步好友列表")]
    class FriendSynchronizationReqCommand : Command
    {
        public FriendSynchronizationReqCommand()
        {
        }
    }
    [Cmd(16013, typeof(NetProtocol.FriendRecommendResp), "系统推荐好友")]
    class FriendRecommendRespCommand : Command
    {
        public FriendRecommendRespCommand()
        {
        }
    }

    /// <summary>
    /// 16014 to 16018 cover wishing and blessing, with request types at 16016 and 16018 and
    /// response types at the other three ids.
    /// </summary>
    [Cmd(16014, typeof(NetProtocol.WishingListResp), "许愿列表")]
    class WishingListRespCommand : Command
    {
        public WishingListRespCommand()
        {
        }
    }

    [Cmd(16015, typeof(NetProtocol.BlessingResp), "祝福好友")]
    class BlessingRespCommand : Command
    {
        public BlessingRespCommand()
        {
        }
    }
    [Cmd(16016, typeof(NetProtocol.WishingReq), "许愿")]
    class WishingReqCommand : Command
    {
        public WishingReqCommand()
        {
        }
    }
    [Cmd(16017, typeof(NetProtocol.SeekingBlessingsResp), "求祝福")]
    class SeekingBlessingsRespCommand : Command
    {
        public SeekingBlessingsRespCommand()
        {
        }
    }
    [Cmd(16018, typeof(NetProtocol.WishingRewardReq), "兑换许愿物品")]
    class WishingRewardReqCommand : Command
    {
        public WishingRewardReqCommand()
        {
        }
    }
    /// <summary>
    /// 16019 to 16023 cover invites: two response types, a submit request, a list response, then a
    /// reward request.
    /// </summary>
    [Cmd(16019, typeof(NetProtocol.InviteRewardResp), "邀请好友奖励列表")]
    class InviteRewardRespCommand : Command
    {
        public InviteRewardRespCommand()
        {
        }
    }
    [Cmd(16020, typeof(NetProtocol.InviteInfoResp), "邀请码信息")]
    class InviteInfoRespCommand : Command
    {
        public InviteInfoRespCommand()
        {
        }
    }
    [Cmd(16021, typeof(NetProtocol.InviteSubmitReq), "提交邀请码")]
    class InviteSubmitReqCommand : Command
    {
        public InviteSubmitReqCommand()
        {
        }
    }
    [Cmd(16022, typeof(NetProtocol.InviteListResp), "已邀请列表")]
    class InviteListRespCommand : Command
    {
        public InviteListRespCommand()
        {
        }
    }
    [Cmd(16023, typeof(NetProtocol.GetInviteRewardReq), "领取邀请奖励")]
    class GetInviteRewardReqCommand : Command
    {
        public GetInviteRewardReqCommand()
        {
        }
    }

    /// <summary>
    /// From here the ids return to 16003 and 16005–16008, the numbers skipped by the block above.
    /// All five use Resp types.
    /// </summary>
    [Cmd(16003, typeof(NetProtocol.FriendAddFoeResp), "添加仇人")]
    class FriendAddFoeRespCommand : Command
    {
        public FriendAddFoeRespCommand()
        {
        }
    }
    [Cmd(16005, typeof(NetProtocol.FriendAddFriendNoticeResp), "提醒被添加的玩家")]
    class FriendAddFriendNoticeRespCommand : Command
    {
        public FriendAddFriendNoticeRespCommand()
        {
        }
    }
    [Cmd(16006, typeof(NetProtocol.FriendListUpdateResp), "更新联系人列表")]
    class FriendListUpdateRespCommand : Command
    {
        public FriendListUpdateRespCommand()
        {
        }
    }
    /// <summary>
    /// 16007 and 16008 form a login and logout pair of contact notice responses.
    /// </summary>
    [Cmd(16007, typeof(NetProtocol.FriendLoginNoticeResp), "联系人上线通知")]
    class FriendLoginNoticeRespCommand : Command
    {
        public FriendLoginNoticeRespCommand()
        {
        }
    }
    [Cmd(16008, typeof(NetProtocol.FriendLogoutNoticeResp), "联系人下线通知")]
    class FriendLogoutNoticeRespCommand : Command
    {
        public FriendLogoutNoticeRespCommand()
        {
        }
    }
}
