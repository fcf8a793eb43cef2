namespace NetProtocol
{
	public class BlessingLog
	{
		public long player_id;
		/// <summary>
		/// time is a long.
		/// </summary>
		public long time;
		public string player_name;

		public BlessingLog()
		{
		}
	}

	public class FriendAddStatus
	{
		/// <summary>
		/// A byte status. name is null until assigned.
		/// </summary>
		public byte status;
		public string name;

		public FriendAddStatus()
		{
		}
	}

	public class FriendInfo
	{
		public long id;
		/// <summary>
		/// lv, career, log and vip are short. group_type, status and the other status fields are
		/// bytes.
		/// </summary>
		public short lv;
		public short career;
		public byte group_type;
		public byte status;
		public short log;
		/// <summary>
		/// power is an int.
		/// </summary>
		public int power;
		public byte blessing_status;
		public short vip;
		public byte card_status;
		public string guild_name;
		public string name;

		public FriendInfo()
		{
		}
	}

	public class InviteRewardDataInfo
	{
		public short id;
		public short type;
		/// <summary>
		/// process and total are short. For a ratio, cast first: 1 / 3 gives 0 in integer division.
		/// </summary>
		public short process;
		public short total;
		public byte status;
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public long[] friend_ids;

		public InviteRewardDataInfo()
		{
		}
	}

	public class WishingInfo
	{
		public short wishing_id;
		/// <summary>
		/// blessing_times and max_times are short. wishing_today and reward_status are bytes.
		/// </summary>
		public short blessing_times;
		public short max_times;
		public byte wishing_today;
		public byte reward_status;

		public WishingInfo()
		{
		}
	}
}
