// State enums of the protocol, as callers name them. Numbers the callers give are kept (status 0 is
// "not reached", 1 "can take": see the callers' comments); the others are the plain order
// none / can / done and must match the server script.
namespace NetProtocol
{
	// The result a listener gets as args[0]: 0 when the message arrived whole (ProtocolManager)
	public enum GErrorCode { ERRNO_SUCCESS = 0 }
	public enum ErrorCode { SUCCESS = 0 }
	// A chat message's type on the wire: the channels of SendChatMSG.ChatType (World 1, Guild 2, Team 3,
	// Private 4); 0 is a message with no channel, shown under ALL; the horn is ConfigGroup.CHAT_TYPE_HORN.
	public enum ChatType { CASE = 0, ALL = 1, UNION = 2, TEAM = 3, PRIVATE = 4, SPEAKER = 10 }
	// The same chat_type as the chat lines name it (system 5 as ChatView/TipsMediator set it). SOCIAIT and PARTY
	// are the other lines that carry a speaker's name (scene 12, horn 10: BiliBiliView heads a horn with them);
	// VOICE has no value in src/ and takes the next free one.
	public enum CHAT_TYPE { CHAT_ALL = 0, CHAT_WORLD = 1, CHAT_GUILD = 2, CHAT_TEAM = 3, CHAT_PERSONAL = 4, CHAT_SYSTEM = 5,
		CHAT_PARTY = 10, CHAT_SOCIAIT = 12, CHAT_VOICE = 13 }
	// RespChatInfo.content_type: 2 is text (BaseMsgItem, TipsMediator), 1 voice (ChatMediator.FillChatInfo)
	public enum ContentType { SOUND = 1, TEXT = 2 }
	public enum ErrorType { PROTOCAL_ERROR_NO = 0 }
	public enum ActiveStatus { kActive = 1 }
	// AccumulationActivityResp.type: 2 recharge, 3 consume (NewActivityManager)
	public enum ActivityType { ChargeActivity = 2, ConsumeActivity = 3 }
	public enum CommonState { CS_NO_ACTIVE = 0, CS_TIMELIMIT = 1, CS_FOREVER = 2 }
	public enum ConsumeItemStatus { UNRECEIVED = 0, EXCHANGE = 2 }
	public enum FashionActiveWay { FA_COND = 1, FA_BUY = 2 }
	public enum FashionType { FT_NO_COND = 0, FT_BUY = 1, FT_SCORE = 2, FT_EVENT = 3 }
	public enum GenderType { GT_MALE = 1 }
	public enum GuildNuggetRewardState { GUILD_NUGGET_REWARD_STATE_CAN_GET = 1, GUILD_NUGGET_REWARD_STATE_GET = 2 }
	public enum GuildRewardStatus { GUILD_REWARD_STATUS_CAN_GET = 1 }
	public enum RewardStatus { RS_AllowGet = 1 }
	public enum WorldBossDamRewardType { WBDRT_REWARD_CAN = 1 }
}
