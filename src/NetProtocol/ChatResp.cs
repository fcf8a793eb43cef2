/*
 * Declares chat-related reply classes that only hold data and embed FriendInfo, RespChatInfo,
 * ItemSnapshot, PlayerSnapshot and Team2Snapshot. TipsResp gathers separate arrays of text,
 * players, items, scenes and teams under one int tips_id, and nothing here ties their lengths
 * together.
 */
namespace NetProtocol
{
	public class BlackListResp
	{
		public FriendInfo[] black_list;

		public BlackListResp()
		{
		}
	}

	public class ChatRequestHistoryResp
	{
		public byte type;
		public RespChatInfo[] info_list;

		public ChatRequestHistoryResp()
		{
		}
	}

	public class ChatRequestItemResp
	{
		public GoodsInfoList[] goods_info;

		public ChatRequestItemResp()
		{
		}
	}

	public class ChatRequestSoundResp
	{
		public byte status;
		public int sound_id;
		public byte[] sound_data;

		public ChatRequestSoundResp()
		{
		}
	}

	public class ChatResp
	{
		public RespChatInfo resp_chat_info;

		public ChatResp()
		{
		}
	}

	public class CommonErrorResp
	{
		public int protocol_id;
		public long error_code;

		public CommonErrorResp()
		{
		}
	}

	public class LogResp
	{
		public byte is_log;

		public LogResp()
		{
		}
	}

	public class TipsResp
	{
		public int tips_id;
		public string[] text_list;
		public PlayerSnapshot[] player_list;
		public ItemSnapshot[] item_infos;
		public int[] scene_list;
		public Team2Snapshot[] team2_list;

		public TipsResp()
		{
		}
	}
}
