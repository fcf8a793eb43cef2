/*
 * Declares friend, invite, blessing and wishing reply classes. Find, recommend, select,
 * list-update and invite-list replies all hold FriendInfo arrays, so they share one entry shape,
 * and FriendLoginNoticeResp carries a single FriendInfo. WishingListResp combines WishingInfo and
 * BlessingLog arrays from the friend structs.
 */
namespace NetProtocol
{
	public class BlessingResp
	{
		public byte result;
		/// <summary>
		/// blessing_times and max_blessing_times are short, and nothing here keeps the first at or
		/// below the second.
		/// </summary>
		public short blessing_times;
		public short max_blessing_times;

		public BlessingResp()
		{
		}
	}

	public class FriendAddFoeResp
	{
		public string name;

		public FriendAddFoeResp()
		{
		}
	}

	public class FriendAddFriendNoticeResp
	{
		public long id;
		public byte status;
		public string name;

		public FriendAddFriendNoticeResp()
		{
		}
	}

	public class FriendAddResp
	{
		/// <summary>
		/// Each FriendAddStatus has a status and a name but no id, so entries cannot be matched to
		/// FriendAddReq.ids by id.
		/// </summary>
		public FriendAddStatus[] friend_add_list;

		public FriendAddResp()
		{
		}
	}

	public class FriendDelResp
	{
		public long id;
		public byte status;

		public FriendDelResp()
		{
		}
	}

	public class FriendFindResp
	{
		public FriendInfo[] friend_info;

		public FriendFindResp()
		{
		}
	}

	public class FriendListUpdateResp
	{
		public FriendInfo[] friend_info;

		public FriendListUpdateResp()
		{
		}
	}

	public class FriendLoginNoticeResp
	{
		public FriendInfo friend_info;

		public FriendLoginNoticeResp()
		{
		}
	}

	public class FriendLogoutNoticeResp
	{
		public long friend_id;

		public FriendLogoutNoticeResp()
		{
		}
	}

	public class FriendRecommendResp
	{
		public FriendInfo[] friend_info;

		public FriendRecommendResp()
		{
		}
	}

	public class FriendSelectResp
	{
		public FriendInfo[] friend_info;

		public FriendSelectResp()
		{
		}
	}

	public class FriendTrackingTimeResp
	{
		public long time;

		public FriendTrackingTimeResp()
		{
		}
	}

	public class FriendUseTrackingResp
	{
		public byte status;
		/// <summary>
		/// pos_x and pos_y are bytes, so a position beyond 255 on either axis cannot be carried.
		/// </summary>
		public byte pos_x;
		public byte pos_y;
		public string player_name;
		public string map_name;

		public FriendUseTrackingResp()
		{
		}
	}

	public class InviteInfoResp
	{
		/// <summary>
		/// invite_num is a string, so arithmetic on it needs a parse first.
		/// </summary>
		public string invite_num;
		public string friend_invite;
		public string friend_name;

		public InviteInfoResp()
		{
		}
	}

	public class InviteListResp
	{
		public FriendInfo[] friend_info;

		public InviteListResp()
		{
		}
	}

	public class InviteRewardResp
	{
		public InviteRewardDataInfo[] reward_list;

		public InviteRewardResp()
		{
		}
	}

	public class SeekingBlessingsResp
	{
		public long player_id;
		public string player_name;

		public SeekingBlessingsResp()
		{
		}
	}

	public class WishingListResp
	{
		public byte is_seek_blessing;
		/// <summary>
		/// last_seek_blessing_time is an int while BlessingLog.time is a long.
		/// </summary>
		public int last_seek_blessing_time;
		public WishingInfo[] wishing_info;
		public BlessingLog[] blessing_log;

		public WishingListResp()
		{
		}
	}
}
