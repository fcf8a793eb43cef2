namespace NetProtocol
{
	public class ItemSnapshot
	{
		public long item_id;
		public int item_type_id;
		/// <summary>
		/// Strength, stone level and luck are bytes, from 0 to 255.
		/// </summary>
		public byte item_streng;
		public byte item_stone_lv;
		public byte item_luck;

		public ItemSnapshot()
		{
		}
	}

	public class PlayerSnapshot
	{
		/// <summary>
		/// A long id, matching the long player ids used in the chat and friend messages.
		/// </summary>
		public long id;
		public byte vip;
		public string name;

		public PlayerSnapshot()
		{
		}
	}

	public class RespChatInfo
	{
		public short charge_card_type;
		public byte chat_type;
		public byte horn_type;
		public long time;
		/// <summary>
		/// sound_length is a byte, so it is capped at 255.
		/// </summary>
		public byte sound_length;
		public byte vip;
		public byte to_vip;
		public long chat_param;
		public long talk_player_id;
		public byte content_type;
		public byte talk_player_sex;
		public long to_player_id;
		/// <summary>
		/// Arrays and strings stay null until assigned.
		/// </summary>
		public int[] scene_list;
		public string sound_url;
		public string talk_player_name;
		public string to_player_name;
		public string content;
		public ItemSnapshot[] item_infos;
		public PlayerSnapshot[] player_list;

		public RespChatInfo()
		{
		}
	}

	public class SoundType
	{
		public byte status;
		/// <summary>
		/// data is raw bytes and stays null until assigned.
		/// </summary>
		public byte[] data;

		public SoundType()
		{
		}
	}

	public class Team2Snapshot
	{
		public int id;
		/// <summary>
		/// team2_id is long while id is int.
		/// </summary>
		public long team2_id;

		public Team2Snapshot()
		{
		}
	}
}
