namespace NetProtocol
{
	public class BlessingReq
	{
		/// <summary>
		/// A long player id.
		/// </summary>
		public long friend_player_id;

		public BlessingReq()
		{
		}
	}

	public class FriendAddReq
	{
		/// <summary>
		/// Holds several ids in one request, and is null until assigned.
		/// </summary>
		public long[] ids;

		public FriendAddReq()
		{
		}
	}

	public class FriendDelReq
	{
		/// <summary>
		/// A single long id.
		/// </summary>
		public long id;

		public FriendDelReq()
		{
		}
	}

	public class FriendFindReq
	{
		/// <summary>
		/// Null until assigned.
		/// </summary>
		public string name;

		public FriendFindReq()
		{
		}
	}

	public class FriendRecommendReq
	{
		/// <summary>
		/// Has no fields. The same holds for the other parameterless requests in this file.
		/// </summary>
		public FriendRecommendReq()
		{
		}
	}

	public class FriendSelectReq
	{
		public FriendSelectReq()
		{
		}
	}

	public class FriendSynchronizationReq
	{
		/// <summary>
		/// Both lists are null until assigned.
		/// </summary>
		public long[] add_list;
		public long[] del_list;

		public FriendSynchronizationReq()
		{
		}
	}

	public class FriendTrackingTimeReq
	{
		public FriendTrackingTimeReq()
		{
		}
	}

	public class FriendUseTrackingReq
	{
		/// <summary>
		/// A long id.
		/// </summary>
		public long id;

		public FriendUseTrackingReq()
		{
		}
	}

	public class GetInviteRewardReq
	{
		/// <summary>
		/// reward_id is a long here, while InviteRewardDataInfo.id is a short.
		/// </summary>
		public long reward_id;

		public GetInviteRewardReq()
		{
		}
	}

	public class InviteInfoReq
	{
		public InviteInfoReq()
		{
		}
	}

	public class InviteListReq
	{
		public InviteListReq()
		{
		}
	}

	public class InviteRewardReq
	{
		public InviteRewardReq()
		{
		}
	}

	public class InviteSubmitReq
	{
		/// <summary>
		/// A long id.
		/// </summary>
		public long invite_id;

		public InviteSubmitReq()
		{
		}
	}

	public class SeekingBlessingsReq
	{
		public SeekingBlessingsReq()
		{
		}
	}

	public class WishingListReq
	{
		public WishingListReq()
		{
		}
	}

	public class WishingReq
	{
		/// <summary>
		/// A short, matching WishingInfo.wishing_id.
		/// </summary>
		public short wishing_id;

		public WishingReq()
		{
		}
	}

	public class WishingRewardReq
	{
		public WishingRewardReq()
		{
		}
	}
}
