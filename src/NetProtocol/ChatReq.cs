/*
 * Declares chat and related request classes as public-field holders with empty constructors.
 * ChatReq has the same names and types as many RespChatInfo fields, but it lists items only as
 * long ids in item_infos, where the reply carries ItemSnapshot objects.
 */
namespace NetProtocol
{
	public class BlackListReq
	{
		public BlackListReq()
		{
		}
	}

	public class ChatBlockCancelReq
	{
		public long player_id;

		public ChatBlockCancelReq()
		{
		}
	}

	public class ChatBlockReq
	{
		public long player_id;

		public ChatBlockReq()
		{
		}
	}

	public class ChatReq
	{
		public byte horn_type;
		public short charge_card_type;
		public byte chat_type;
		public long time;
		/// <summary>
		/// sound_length is a byte, so it holds only 0 to 255.
		/// </summary>
		public byte sound_length;
		public byte vip;
		public long chat_param;
		public byte content_type;
		public long[] item_infos;
		public string content;
		public string sound_url;

		public ChatReq()
		{
		}
	}

	public class ChatRequestHistoryReq
	{
		public byte type;
		public long para;

		public ChatRequestHistoryReq()
		{
		}
	}

	public class ChatRequestItemReq
	{
		public int id;

		public ChatRequestItemReq()
		{
		}
	}

	public class ChatRequestSoundReq
	{
		public int sound_id;

		public ChatRequestSoundReq()
		{
		}
	}

	public class GmCmdReq
	{
		public string content;

		public GmCmdReq()
		{
		}
	}

	public class LogReq
	{
		public string content;

		public LogReq()
		{
		}
	}
}
